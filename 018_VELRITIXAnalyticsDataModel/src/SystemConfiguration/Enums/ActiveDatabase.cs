namespace VELRITIX.Analytics.DataModel.SystemConfiguration.Enums
{
    /// <summary>
    /// The database in use, as carried in SystemConfigurationMaintenanceInformation.DatabaseName;
    /// the numbers are those the data collector writes there (its DatabaseName enum).
    /// </summary>
    public enum ActiveDatabase
    {
        None = 0,
        Firebird = 1,
        MSSQL = 2
    }
}
