namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// How a task is started (immediately, on schedule, on an event, ...).
    /// </summary>
    public enum TaskTrigger
    {
        Now,
        Immediate,
        Immediately,
        Daily,
        Manual,
        Once,
        TriggerNow,
        OnEvent,
        Immediatelly,
        Schedule,
        OnceInValidPingStatus,
        Interval,
        InstantTrigger,
        EntityDeviceId,
        immediate,
        Scheduled,
        ScheduleFixedDate,
        Trigger,
        OnStart,
    }
}
