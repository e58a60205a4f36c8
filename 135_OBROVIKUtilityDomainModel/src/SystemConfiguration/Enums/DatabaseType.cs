namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// Kinds of database the application can run on.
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
