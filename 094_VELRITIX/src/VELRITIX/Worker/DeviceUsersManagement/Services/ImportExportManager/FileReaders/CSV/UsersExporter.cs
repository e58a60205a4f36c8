/*
 * Configures CSV export of UserValue records: the constructor builds a UserColumnMapper from the
 * device model, the fax-board flag, the base class's localizer and its property list, then
 * installs the resulting map as the column formatters.
 */
using AuthenticationSettings;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using OBROVIK.Utility.Common.Email.Concrete;
using OBROVIK.Utility.Common.ImportExport;
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.CSV
{
    public class UsersExporter : Exporter<UserValue>
    {
        public UsersExporter(UserModel userModel, bool isFaxBoardInstalled, string userLanguage)
            : base(userLanguage)
        {
            var mapFormatter = new UserColumnMapper(userModel, isFaxBoardInstalled, FormatParameters.Localizer, Properties);
            ColumnFormaters = mapFormatter.GetColumnFormaters();
        }
        /// <summary>
        /// A new list is created on each access; these three properties are left out of the export.
        /// </summary>
        public override List<string> NotExportedColumns => new List<string>()
        {
            nameof(UserValue.UserDefaultLanguageSetting),
            nameof(UserValue.UserDefaultSystemUserSetting),
            nameof(UserValue.CloudUserName)
        };

    }
}
