namespace VELRITIX.Utility.DomainModel.Notifications.Device.Enum
{
    /// <summary>
    /// Condition that raised a device notification.
    /// </summary>
    public enum DeviceNotificationConditionType
    {
        Unknown,
        PageCounterThresholdReached,
    }
}
