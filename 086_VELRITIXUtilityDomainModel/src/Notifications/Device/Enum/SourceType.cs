namespace VELRITIX.Utility.DomainModel.Notifications.Device.Enum
{
    /// <summary>
    /// What a device notification comes from: a single device, a device template or a view template.
    /// </summary>
    public enum SourceType
    {
        Device,
        DeviceTemplate,
        ViewTemplate
    }
}
