namespace NetGW.Utility.DomainModel.GWSetup.Enum
{
    /// <summary>
    /// How the gateway reaches the cloud: directly, through a given proxy, or through the system proxy.
    /// </summary>
    public enum DORDALIXConnectionType
    {
        Direct,
        Proxy,
        Auto
    }
}
