/*
 * Analytics payload tagged DataModelType.SystemConfigurationInfo, filled by
 * SystemConfigurationCollector with OS, database, feature-set and user-count details. SQL Server
 * version and MSSQL region are set only for an MSSQL database, and Firebird device count and
 * region only for Firebird, so the other pair keeps null or 0.
 */
using System;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataCollector.Models.Enum;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class SystemConfigurationInformation : CollectorInfo
    {
        public SystemConfigurationInformation() : base(DataModelType.SystemConfigurationInfo)
        {
        }

        public OSType OperatingSystem { get; set; }
        public string OSVersion { get; set; }
        public DatabaseName DBName { get; set; }
        public DatabaseType DBType { get; set; }
        public OBROVIKConfiguration OBROVIKConfiguration { get; set; }
        public int AdminsCount { get; set; }
        public int UsersCount { get; set; }
        public string SqlServerVersion { get; set; }
        public int FirebirdDeviceCount { get; set; }
        public string FirebirdRegion { get; set; }
        public string MSSQLRegion { get; set; }

    }
}
