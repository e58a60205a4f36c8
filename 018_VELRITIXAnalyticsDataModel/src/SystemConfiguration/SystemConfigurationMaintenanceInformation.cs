/*
 * Snapshots system configuration as a set of int values (configuration, OS type, database type and
 * database name), admin and user counts, a SQL Server version string, a Firebird device count, and
 * Firebird and MSSQL region strings, each written under its attribute Name.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.SystemConfiguration
{
    [DataContract(Name = "systemConfigurationMaintenanceInformation")]
    public class SystemConfigurationMaintenanceInformation
    {
        [DataMember(Name = "obrovikConfiguration")]
        public int OBROVIKConfiguration { get; set; }

        [DataMember(Name = "osType")]
        public int OSType { get; set; }

        [DataMember(Name = "databaseType")]
        public int DatabaseType { get; set; }

        [DataMember(Name = "databaseName")]
        public int DatabaseName { get; set; }

        [DataMember(Name = "adminsCount")]
        public int AdminsCount { get; set; }

        [DataMember(Name = "usersCount")]
        public int UsersCount { get; set; }

        /// <summary>
        /// The version and region members are strings that default to null when unset. The int
        /// members default to 0, so an unset int reads the same as a real zero.
        /// </summary>
        [DataMember(Name = "sqlServerVersion")]
        public string SqlServerVersion { get; set; }

        [DataMember(Name = "firebirdDeviceCount")]
        public int FirebirdDeviceCount { get; set; }

        [DataMember(Name = "firebirdRegion")]
        public string FirebirdRegion { get; set; }

        [DataMember(Name = "mssqlRegion")]
        public string MSSQLRegion { get; set; }
    }
}
