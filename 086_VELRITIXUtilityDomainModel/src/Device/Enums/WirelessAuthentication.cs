namespace VELRITIX.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Authentication of a device's wireless LAN as the device reports it ("Open", "WPA2/WPA-PSK",
    /// "WPA2-PSK", "WPA2/WPA-EAP", "WPA2-EAP"). The callers use two sets of names for the same
    /// modes; the second set are aliases of the same values. No stored data fixes the numbers.
    /// </summary>
    public enum WirelessAuthentication
    {
        Open,
        WPA2__WPA_PSK,
        WPA2_PSK,
        WPA2__WPA_EAP,
        WPA2_EAP,
        OpenMode = Open,
        AutoMode = WPA2__WPA_PSK,
        Wpa2Mode = WPA2_PSK,
        Ieee8021XEapMode = WPA2__WPA_EAP,
        Wpa2EapMode = WPA2_EAP
    }
}
