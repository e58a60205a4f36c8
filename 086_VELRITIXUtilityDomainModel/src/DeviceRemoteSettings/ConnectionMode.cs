namespace VELRITIX.Utility.DomainModel.DeviceRemoteSettings
{
    /// <summary>
    /// How the device connects to the remote service: on its own or when started by hand. No stored
    /// data fixes the numbers; they were chosen in sequence.
    /// </summary>
    public enum ConnectionMode
    {
        Automatic,
        Manual
    }
}
