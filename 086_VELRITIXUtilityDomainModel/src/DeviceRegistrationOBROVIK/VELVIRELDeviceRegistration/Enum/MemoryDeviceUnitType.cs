namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Unit in which a memory device reports its sizes.
    /// The code names none of its members.
    /// </summary>
    public enum MemoryDeviceUnitType
    {
    }
}
