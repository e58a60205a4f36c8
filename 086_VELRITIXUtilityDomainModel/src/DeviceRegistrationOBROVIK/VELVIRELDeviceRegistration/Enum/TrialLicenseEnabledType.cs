namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Whether a trial licence can be enabled for a HyPAS application; False is 0.
    /// </summary>
    public enum TrialLicenseEnabledType
    {
        False,
        True
    }
}
