namespace NetGW.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Whether and how a device can be registered with the cloud: not yet known, not possible, possible
    /// but not registered, or capable.
    /// </summary>
    public enum RegistrationType
    {
        NotSet,
        None,
        NotRegistered,
        Capable,
        // Member the callers use: registered through a device agent.
        DeviceAgent
    }
}
