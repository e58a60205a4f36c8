namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// DatabaseType values used across the services and workers.
    /// </summary>
    public enum DatabaseType
    {
        Firebird,
        Internal,
        Undefined,
        External,
        MSSQL,
        PostgreSQL,
        MySQL,
        Embedded,
        MsSql,
        Postgresql,
        MsSQLDB,
    }
}
