namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// What the target of a task operation names (a device, a view, a group, ...).
    /// </summary>
    public enum TargetType
    {
        Device,
        View,
        SerialNumbers,
        FixedDevice,
        System,
        DeviceGroup,
        Template,
        DEVICE,
        Group,
        Devices,
        Ip,
        Dispatcher,
        Model,
        NewAlert,
        ALL_DEVICES,
        DeviceApp,
        Serial,
        Groups,
        Dependency,
        EnterpriseBlock,
        DeviceView,
        IpAddr,
        IP,
        IP_ADDRESS,
    }
}
