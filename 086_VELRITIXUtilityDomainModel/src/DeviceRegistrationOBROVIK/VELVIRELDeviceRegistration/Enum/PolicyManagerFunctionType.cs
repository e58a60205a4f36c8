namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Function supported by the policy manager.
    /// The code names none of its members.
    /// </summary>
    public enum PolicyManagerFunctionType
    {
    }
}
