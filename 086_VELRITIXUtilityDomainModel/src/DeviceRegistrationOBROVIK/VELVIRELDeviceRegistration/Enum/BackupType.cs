namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Kind of data a backup data entry holds.
    /// The code names none of its members.
    /// </summary>
    public enum BackupType
    {
    }
}
