using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.ImportMinezo
{
    /// <summary>
    /// Представляет информацию из файла.
    /// </summary>
    public class ParseInfo
    {
        /// <summary>
        /// Возвращает список устройств и их параметров.
        /// </summary>
        public List<DeviceImportInfo> Devices;

        /// <summary>
        /// Возвращает список пользователей и их параметров.
        /// </summary>
        public List<OBROVIK.Utility.DomainModel.Users.User> Users;

        /// <summary>
        /// Возвращает настройки SMTP.
        /// </summary>
        public OBROVIK.Utility.DomainModel.SystemConfiguration.SmtpServerSettings SmptpSettings;

        /// <summary>
        /// Параметры безопасности.
        /// </summary>
        public SecuritySettings SecuritySettings;

        /// <summary>
        /// Представляет информацию из файла.
        /// </summary>
        public ParseInfo()
        {
            // The collections start empty rather than null, so callers can add parsed devices and
            // users without checks.
            Devices = new List<DeviceImportInfo>();
            Users = new List<OBROVIK.Utility.DomainModel.Users.User>();
            SecuritySettings = new SecuritySettings();
            // Mail settings start from the defaults and are overwritten only if the file supplies
            // values.
            SmptpSettings = OBROVIK.Utility.DomainModel.SystemConfiguration.SmtpServerSettings.GetDefaulSettings();
        }
    }

}
