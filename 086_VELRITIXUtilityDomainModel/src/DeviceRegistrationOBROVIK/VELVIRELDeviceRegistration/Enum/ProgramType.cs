namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Program kind of a HyPAS application.
    /// </summary>
    public enum ProgramType
    {
        Flash,
        JavaScript
    }
}
