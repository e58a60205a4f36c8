namespace VELRITIX.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Wireless LAN connection state as the device reports it; stored as int in WirelessLanInfo.ConnectionStatus.
    /// </summary>
    public enum WirelessLanConnectionStatusType
    {
        NotConnected,
        Connected,
        Connecting,
        Disconnecting,
        WpsConnecting
    }
}
