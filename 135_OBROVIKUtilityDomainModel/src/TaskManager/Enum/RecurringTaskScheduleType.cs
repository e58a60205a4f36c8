namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// How often a recurring task runs.
    /// </summary>
    public enum RecurringTaskScheduleType
    {
        Monthly,
        Daily,
        Weekly,
        DAILY = Daily,
        WEEKLY = Weekly,
        MONTHLY = Monthly,
    }
}
