using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.FieldChecker;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders
{
    /// <summary>
    /// Gives the importers the checkers of the device user columns.
    /// </summary>
    internal static class TypeProvider
    {
        /// <summary>
        /// The checker of each device user CSV column that has rules on the device of
        /// <paramref name="userModel"/>.
        /// </summary>
        internal static Dictionary<DeviceUserCsvColumnType, CsvFieldChecker> GetRequiredDeviceUserCsvColumnTypeDictionary(UserModel userModel, bool isSupportSubname)
        {
            return UserFieldsChecker.GetCheckerForUser(userModel, isSupportSubname);
        }
    }
}
