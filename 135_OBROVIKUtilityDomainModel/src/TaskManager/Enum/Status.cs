namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// State of a task. The values 0 to 7 are stored in the status_id column of the Tasks table
    /// and used by number in queries (0 scheduled; 1 and 4 active; 2, 3 and 5 completed;
    /// 7 cancelled), so they must not change.
    /// </summary>
    public enum Status
    {
        None = -1,
        Scheduled = 0,
        InProgress = 1,
        Completed = 2,
        Failed = 3,
        Pending = 4,
        CompletedWithErrors = 5,
        Paused = 6,
        Cancelled = 7,
        Created = 8,
        Started = 9,
        Running = 10,
        Waiting = 11,
    }
}
