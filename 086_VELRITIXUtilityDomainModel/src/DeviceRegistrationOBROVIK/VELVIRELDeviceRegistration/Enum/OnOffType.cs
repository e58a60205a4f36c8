namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Off/on value of a device capability or setting. Off is 0, so an unset value reads as off.
    /// Its XML type name differs from the agent's OnOffType, which the device registration request
    /// carries too (its values are written by name as before).
    /// </summary>
    [System.Xml.Serialization.XmlType("DeviceOnOffType")]
    public enum OnOffType
    {
        Off,
        On
    }
}
