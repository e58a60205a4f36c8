using NetGW.Utility.DomainModel.ReservedTasks;

namespace NetGW.DataAccess.Data.Abstract
{
    /// <summary>
    /// Reserved tasks received from the cloud and the jobs scheduled for them.
    /// </summary>
    public interface IReservedTaskDataAccess
    {
        /// <summary>
        /// The stored task with the id, or null.
        /// </summary>
        ReservedTask GetReservedTaskById(string id);

        void SaveOrUpdateReservedTask(ReservedTask task);

        /// <summary>
        /// Name of the job of the given kind scheduled for the task, or null.
        /// </summary>
        string GetJobNameForReservedTask(string reservedTaskId, ReservedTaskJobType jobType);
    }
}
