namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// How many devices a task has.
    /// </summary>
    public class TaskDeviceCount
    {
        public int TaskId { get; set; }

        public long Count { get; set; }
    }
}
