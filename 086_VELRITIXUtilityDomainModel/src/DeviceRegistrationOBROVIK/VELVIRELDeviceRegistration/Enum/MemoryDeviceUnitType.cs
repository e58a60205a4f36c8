namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Unit in which a memory device reports its sizes.
    /// </summary>
    public enum MemoryDeviceUnitType
    {
        Megabyte
    }
}
