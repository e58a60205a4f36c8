namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// RecurringTaskScheduleType values used across the services and workers.
    /// </summary>
    public enum RecurringTaskScheduleType
    {
        Monthly,
        Daily,
        Weekly,
        DAILY,
        WEEKLY,
        MONTHLY,
    }
}
