namespace VELRITIX.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Encryption mode of a device's wireless LAN as the device reports it (parsed by name from the
    /// device's answer). The callers use two names for the same mode; the second set are aliases of
    /// the same values. No stored data fixes the numbers.
    /// </summary>
    public enum WirelessEncryptionMode
    {
        Disable,
        Enable,
        Off = Disable,
        On = Enable
    }
}
