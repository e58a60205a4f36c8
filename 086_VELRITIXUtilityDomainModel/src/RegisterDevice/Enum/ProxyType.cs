namespace VELRITIX.Utility.DomainModel.RegisterDevice.Enum
{
    /// <summary>
    /// Which proxy device registration goes through: none, the one the system detects, or one
    /// given. No stored data fixes the numbers; they were chosen in sequence.
    /// </summary>
    public enum ProxyType
    {
        None,
        AutoDetect,
        Custom
    }
}
