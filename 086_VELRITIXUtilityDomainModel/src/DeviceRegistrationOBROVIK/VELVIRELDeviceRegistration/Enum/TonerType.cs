namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Toner container colour, including the waste toner box.
    /// </summary>
    public enum TonerType
    {
        Black,
        Cyan,
        Magenta,
        Yellow,
        Waste
    }
}
