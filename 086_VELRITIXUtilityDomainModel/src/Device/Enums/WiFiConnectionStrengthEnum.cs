namespace VELRITIX.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Strength of the device's Wi-Fi connection. No stored data fixes the numbers; they were
    /// chosen in sequence.
    /// </summary>
    public enum WiFiConnectionStrengthEnum
    {
        Unknown,
        Weak,
        Fair,
        Strong
    }
}
