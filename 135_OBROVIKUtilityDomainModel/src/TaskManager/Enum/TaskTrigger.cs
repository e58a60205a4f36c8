namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// TaskTrigger values used across the services and workers.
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
