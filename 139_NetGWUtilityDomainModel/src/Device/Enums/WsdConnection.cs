namespace NetGW.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// State of the WSD connection of a device.
    /// </summary>
    public enum WsdConnection
    {
        NotApplicable,
        Invalid,
        NotConnected,
        Connected
    }
}
