namespace VELRITIX.Utility.DomainModel.DeviceRemoteSettings
{
    /// <summary>
    /// Protocol the device uses for the remote service connection. No stored data fixes the
    /// numbers; they were chosen in sequence.
    /// </summary>
    public enum DORDALIXProtocol
    {
        HTTP,
        HTTPS
    }
}
