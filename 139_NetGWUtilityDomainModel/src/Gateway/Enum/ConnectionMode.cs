namespace NetGW.Utility.DomainModel.Gateway.Enum
{
    /// <summary>
    /// How the cloud reaches the gateway.
    /// </summary>
    public enum ConnectionMode
    {
        XMPP
    }
}
