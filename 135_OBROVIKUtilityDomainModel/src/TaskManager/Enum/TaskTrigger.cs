namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// How a task is started (immediately, on schedule, on an event, ...). The spellings of "now"
    /// that the parts use are one trigger.
    /// </summary>
    public enum TaskTrigger
    {
        Now,
        Daily,
        Manual,
        Once,
        OnEvent,
        Schedule,
        OnceInValidPingStatus,
        Interval,
        InstantTrigger,
        EntityDeviceId,
        Scheduled,
        ScheduleFixedDate,
        Trigger,
        OnStart,
        Immediate = Now,
        Immediately = Now,
        TriggerNow = Now,
        Immediatelly = Now,
        immediate = Now,
    }
}
