namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// DatabaseName values used across the services and workers.
    /// </summary>
    public enum DatabaseName
    {
        Firebird,
        FleetAdministration,
        MsSql,
        NetGW,
        S1DB,
    }
}
