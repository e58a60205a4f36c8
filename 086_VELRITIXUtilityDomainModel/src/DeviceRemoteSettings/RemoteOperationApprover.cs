namespace VELRITIX.Utility.DomainModel.DeviceRemoteSettings
{
    /// <summary>
    /// Who may approve a remote operation on the device. No stored data fixes the numbers; they
    /// were chosen in sequence.
    /// </summary>
    public enum RemoteOperationApprover
    {
        Users,
        Administrator
    }
}
