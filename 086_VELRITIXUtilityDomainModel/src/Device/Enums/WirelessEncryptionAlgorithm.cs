namespace VELRITIX.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Encryption algorithm of a device's wireless LAN as the device reports it (parsed by name from
    /// the device's answer): AES, or TKIP for any other. The callers use two spellings; the second
    /// set are aliases of the same values. No stored data fixes the numbers.
    /// </summary>
    public enum WirelessEncryptionAlgorithm
    {
        AES,
        TKIP,
        Aes = AES,
        Tkip = TKIP
    }
}
