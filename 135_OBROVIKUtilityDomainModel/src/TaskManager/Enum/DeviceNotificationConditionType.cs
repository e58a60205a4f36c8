namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// DeviceNotificationConditionType values used across the services and workers.
    /// </summary>
    public enum DeviceNotificationConditionType
    {
        Unknown,
        PageCounterThresholdReached,
    }
}
