using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// The type of one operation of a task, as collected for analytics.
    /// </summary>
    public class OperationTypeCollector
    {
        public OperationType OperationType { get; set; }

        /// <summary>
        /// Devices on which this operation failed.
        /// </summary>
        public long FailedCount { get; set; }
    }
}
