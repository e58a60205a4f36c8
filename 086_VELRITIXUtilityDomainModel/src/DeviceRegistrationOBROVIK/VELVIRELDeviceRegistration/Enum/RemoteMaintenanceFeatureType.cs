namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Remote maintenance feature supported by the device.
    /// The code names none of its members.
    /// </summary>
    public enum RemoteMaintenanceFeatureType
    {
    }
}
