namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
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
