namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// The databases the application uses.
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
