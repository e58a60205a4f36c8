namespace NetGW.Utility.DomainModel.Gateway.Enum
{
    /// <summary>
    /// State of the connection between this gateway and the cloud.
    /// </summary>
    public enum GatewayConnectionStatus
    {
        Unknown,
        Connected,
        Disconnected,
        Active,
        NotFound
    }
}
