namespace VELRITIX.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Connection status of a device's wireless LAN, stored as its number; in the order of the
    /// agent's WirelessLANConnectionStatusType, so NotConnected is 0.
    /// </summary>
    public enum WirelessLanConnectionStatusType
    {
        NotConnected = 0,
        Connected = 1,
        Connecting = 2,
        Disconnecting = 3,
        WpsConnecting = 4
    }
}
