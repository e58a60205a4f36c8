namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// How many operations a task has.
    /// </summary>
    public class OperationsCount
    {
        public int TaskId { get; set; }

        public long Count { get; set; }
    }
}
