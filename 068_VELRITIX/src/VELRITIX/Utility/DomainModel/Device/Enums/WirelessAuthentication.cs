namespace VELRITIX.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Wireless authentication the device reports ("Open", "WPA2/WPA-PSK", "WPA2-PSK", "WPA2/WPA-EAP",
    /// "WPA2-EAP"); the *Mode names are the same values.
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
