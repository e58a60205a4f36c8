/*
 * Builds one SystemConfigurationInformation from the system information, user list and device
 * count supplied by IDataCollector, plus the running OS and the current region, and appends it to
 * model.CollectedInformation. Feature set, database type and database name are converted from
 * server enums to analytics enums by member name through ByName. Database-specific fields are
 * filled only for MSSQL or Firebird. FromTime is not read.
 */
using System;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataCollector.Abstract;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.System.Models;
using VELRITIX.Analytics.DataCollector.Models;
using System.Linq;
using System.Runtime.InteropServices;
using System.Globalization;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.DataAccess.Data;
using OBROVIK.Utility.DomainModel.Users.Enums;
using VELRITIX.Analytics.DataCollector.Models.Enum;

namespace VELRITIX.Analytics.DataCollector.SystemConfiguration
{
    public class SystemConfigurationCollector : IAnalyticsDataCollector
    {
        #region public Region
        /// <summary>
        /// Implementation to collect system configuration information
        /// </summary>
        /// <param name="FromTime">Source parameter not required for current implementaion</param>
        /// <param name="model">Model where the collected information to be added. This is final information when previous collectors exists</param>
        /// <returns>Updated model</returns>
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var dataCollector = IoC.Instance().Get<IDataCollector>();
            var systemConfigurationInformationModel = new SystemConfigurationInformation();

            //Gets basic hardware /os informations etc & user data
            SystemInformation systemInformation = dataCollector.GetSystemInformation();
            IEnumerable<User> allSystemUsers = dataCollector.GetAllSystemUsers();
            // The device count is fetched on every call, though only a Firebird database stores
            // it.
            int nTotalFBDevices = dataCollector.GetCountofDevices();

            // A feature set with no member of the same name yields the default
            // OBROVIKConfiguration value.
            systemConfigurationInformationModel.OBROVIKConfiguration = ByName<OBROVIKConfiguration>(systemInformation.FeatureSet);

            //Gets Reigon info
            string region = RegionInfo.CurrentRegion.DisplayName;

            // The checks run in the order Linux, OSX, Windows and the last match wins; on any
            // other platform OperatingSystem keeps the default OSType.
            bool isLinux = RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
            bool isOSX = RuntimeInformation.IsOSPlatform(OSPlatform.OSX);
            bool isWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);

            if (isLinux)
            {
                systemConfigurationInformationModel.OperatingSystem = OSType.Linux;
            }

            if (isOSX)
            {
                systemConfigurationInformationModel.OperatingSystem = OSType.OSX;
            }

            if (isWindows)
            {
                systemConfigurationInformationModel.OperatingSystem = OSType.Windows;
            }

            systemConfigurationInformationModel.OSVersion = RuntimeInformation.OSDescription;
            systemConfigurationInformationModel.DBType = ByName<DatabaseType>(systemInformation.DatabaseType);
            systemConfigurationInformationModel.DBName = ByName<DatabaseName>(systemInformation.DatabaseName);
            // Tenant admins are counted except the one with UserId 1; e.g. tenant admins with ids
            // 1, 4 and 9 give 2.
            systemConfigurationInformationModel.AdminsCount = allSystemUsers.Where(user => user.Role == UserRoles.TenantAdmin && user.UserId != 1).Count();
            // Only the User role counts here, so users with any role other than TenantAdmin or
            // User appear in neither count.
            systemConfigurationInformationModel.UsersCount = allSystemUsers.Where(user => user.Role == UserRoles.User).Count();

            // Any other database name leaves the version, both regions and the Firebird count at
            // null or 0.
            if (systemConfigurationInformationModel.DBName == VELRITIX.Analytics.DataCollector.Models.Enum.DatabaseName.MSSQL)
            {
                systemConfigurationInformationModel.SqlServerVersion = systemInformation.DatabaseVersion;
                systemConfigurationInformationModel.MSSQLRegion = region;
            }
            else if (systemConfigurationInformationModel.DBName == VELRITIX.Analytics.DataCollector.Models.Enum.DatabaseName.FIREBIRD)
            {
                systemConfigurationInformationModel.FirebirdDeviceCount = nTotalFBDevices;
                systemConfigurationInformationModel.FirebirdRegion = region;
            }
            model.CollectedInformation.Add(systemConfigurationInformationModel);
            return model;
        }
        #endregion

        /// <summary>
        /// The server's enums and the analytics enums share member names, not numbers: a value maps
        /// to the analytics member of the same name (case ignored), else to the analytics default.
        /// </summary>
        private static TTarget ByName<TTarget>(System.Enum value) where TTarget : struct, System.Enum
        {
            // E.g. a server value named "Mssql" maps to MSSQL. An undefined server value converts
            // to a digit string, which TryParse accepts as a number but IsDefined rejects, so it
            // gives default. A combined flags name such as "A, B" is rejected the same way.
            return System.Enum.TryParse(value.ToString(), true, out TTarget result) && System.Enum.IsDefined(result) ? result : default;
        }
    }
}
