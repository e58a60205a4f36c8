namespace VELRITIX.Utility.RemoteMaintenance.Clients
{
    /// <summary>
    /// Level of the remote maintenance server interface that a caller of
    /// <see cref="RemoteServerClient"/> was written for; the numbers are those the names carry.
    /// </summary>
    public enum ApiLevel
    {
        V1 = 1,
        ApiLevel4 = 4,
    }
}
