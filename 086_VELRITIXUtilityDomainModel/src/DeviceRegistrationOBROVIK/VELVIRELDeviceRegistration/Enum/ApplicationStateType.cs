namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// State of a HyPAS application. The order follows HyPASStateType, which callers cast to it.
    /// </summary>
    public enum ApplicationStateType
    {
        Ready,
        Running,
        Error
    }
}
