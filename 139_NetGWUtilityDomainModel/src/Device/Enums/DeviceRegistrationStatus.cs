namespace NetGW.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Whether devices are registered; only Registered marks them as registered.
    /// </summary>
    public enum DeviceRegistrationStatus
    {
        NotRegistered,
        Registered
    }
}
