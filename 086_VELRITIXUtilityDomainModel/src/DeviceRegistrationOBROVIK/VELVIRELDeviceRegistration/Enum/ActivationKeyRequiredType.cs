namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Whether a HyPAS application needs an activation key; False is 0.
    /// </summary>
    public enum ActivationKeyRequiredType
    {
        False,
        True
    }
}
