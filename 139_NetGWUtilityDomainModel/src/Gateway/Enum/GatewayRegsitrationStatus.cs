namespace NetGW.Utility.DomainModel.Gateway.Enum
{
    /// <summary>
    /// Whether this gateway is registered with the cloud (the name keeps its spelling).
    /// </summary>
    public enum GatewayRegsitrationStatus
    {
        NotRegistered,
        Registered
    }
}
