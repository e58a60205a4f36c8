namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// How a task whose conflicts are checked runs: dragged onto devices (now), at a scheduled time or on a trigger.
    /// </summary>
    public enum TaskRunSchedule
    {
        Drag,
        Schedule,
        Trigger,
    }
}
