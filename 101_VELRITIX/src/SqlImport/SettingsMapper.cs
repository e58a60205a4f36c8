/*
 * Reads fwk_app_setting rows one InsertStatement at a time and copies the mail and security values
 * they hold into the shared ParseInfo. Each row is picked by its type and name columns and carries
 * its payload in the value column. Rows with other types or names are ignored. The logger is
 * resolved from the IoC container on first use.
 */
using VELRITIX.Utility.DomainModel.ImportMinezo;
using VELRITIX.Worker.ImportMinezo.Service;
using VELRITIX.Worker.ImportMinezo.Service.Mapper;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;

namespace SqlImport
{
    internal class SettingsMapper
    {
        internal const string AppSettingTable = "fwk_app_setting";
        private const string TypeColumn = "type";
        private const string MailType = "email";
        private const string NameColumn = "name";
        private const string ValueColumn = "value";
        private const string SecurityType = "security";

        /// <summary>
        /// Resolved lazily and typed to the worker service category, so warnings from this class
        /// are logged under that category.
        /// </summary>
        private readonly Lazy<ILogger<ImportMinezoWorkerService>> _log =
            IoC.Instance().GetLazy<ILogger<ImportMinezoWorkerService>>();

        public ILogger<ImportMinezoWorkerService> GetLogger() => _log.Value;

        internal void MapSetting(InsertStatement command, ParseInfo parseInfo)
        {
            var type = command.GetValue<string>(TypeColumn);
            var name = command.GetValue<string>(NameColumn);
            var stringValue = command.GetValue<string>(ValueColumn);

            // Matching is case-sensitive. A missing column yields null from GetValue, so a row
            // without a type column falls through both branches.
            if (type == MailType)
            {
                switch (name)
                {
                    case "user_name":
                        // The user name goes through DecryptField, while the password below goes
                        // through ReEncryptField.
                        parseInfo.SmptpSettings.AuthenticationUserName = EncryptHelper.DecryptField(stringValue, GetLogger());
                        break;
                    case "port_number":
                        // A missing or non-numeric value leaves Port unchanged and only logs a
                        // warning: "25" sets 25, while "abc" or null is only logged.
                        if (int.TryParse(stringValue, out var value))
                        {
                            parseInfo.SmptpSettings.Port = value;
                        }
                        else
                        {
                            GetLogger().LogWarning("MapFileds cannot parse port_number value={0}", stringValue);
                        }

                        break;
                    case "smtp_server":
                        parseInfo.SmptpSettings.Address = stringValue;
                        break;
                    case "password":
                        parseInfo.SmptpSettings.AuthenticationPassword = EncryptHelper.ReEncryptField(stringValue, GetLogger());
                        break;
                    case "from_email":
                        parseInfo.SmptpSettings.SenderAddress = stringValue;
                        break;
                }
            }
            else if (type == SecurityType)
            {
                switch (name)
                {
                    case "protocol":
                        // IsHttps is true only for the exact text "2". Any other text, null or a
                        // missing column gives false.
                        parseInfo.SecuritySettings.IsHttps = stringValue == "2";
                        break;
                }
            }
        }
    }
}
