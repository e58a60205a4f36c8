namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Off/on value of a device capability or setting. Off is 0, so an unset value reads as off.
    /// </summary>
    public enum OnOffType
    {
        Off,
        On
    }
}
