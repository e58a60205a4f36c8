using OBROVIK.Utility.DomainModel.LogService;
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager;


namespace VELRITIX.Manager.Discovery.Services
{
    /// <summary>
    /// The IDiscoveryManager interface. 
    /// Defines the Discovery Methods.
    /// </summary>
    public interface IDiscoveryManager
    {
        /// <summary>
        /// Shedules the discovery.
        /// </summary>
        /// <param name="discoveryDetails">The DiscoveryDetails object.</param>
        /// <returns></returns>
        Task<int> ScheduleDiscovery(DiscoveryDetails discoveryDetails, string createdBy);

        /// <summary>
        /// Initiates the discovery.
        /// </summary>
        /// <param name="discoveryDetails">The DiscoveryDetails object.</param>
        /// <param name="createdBy">The createdBy.</param>
        /// <returns></returns>
        Task<int> InitiateDiscovery(DiscoveryDetails discoveryDetails, string createdBy);

        /// <summary>
        /// Gets the active discovery task identifier.
        /// </summary>
        /// <returns></returns>
        int GetActiveDiscoveryTaskId();

        /// <summary>
        /// Gets the scheduled discovery tasks count.
        /// </summary>
        /// <returns></returns>
        Task<int> GetScheduledDiscoveryTasksCount();

        /// <summary>
        /// Gets the discovery scheduled tasks.
        /// </summary>
        /// <returns></returns>
        Task<IEnumerable<DiscoveryBaseInfo>> GetDiscoveryScheduledTasks();

        /// <summary>
        /// Gets the discovery job.
        /// </summary>
        /// <returns></returns>
        Task<DiscoveryDetails> GetDiscoveryJob(string jobName);

        /// <summary>
        /// Deletes the discovery jobs.
        /// </summary>
        /// <param name="jobNames">The collection of job names to be deleted.</param>
        void DeleteDiscoveryJobs(IEnumerable<string> jobNames);

        /// <summary>
        /// Runs the discovery task. Returns the taskID
        /// </summary>
        /// <param name="jobName">The discovery JobId.</param>
        /// <returns></returns>
        Task<int> RunDiscoveryTask(string jobName, string createdBy);

        /// <summary>
        /// Adds the discovery task.
        /// </summary>
        /// <param name="discoveryDetails">The discoveryDetails.</param>
        /// <returns></returns>
        string AddDiscoveryTask(DiscoveryDetails discoveryDetails, string createdBy);

        /// <summary>
        /// Gets the discovery task status.
        /// </summary>
        /// <param name="taskId">Discovery task Id</param>
        /// <returns></returns>
        Task<DiscoveryStatus> GetDiscoveryTaskStatus(int taskId);

        /// <summary>
        /// Creates the discovery task finished notification.
        /// </summary>
        /// <param name="taskId">Discovery task Id</param>
        void CreateDiscoveryTaskFinishedNotification(int taskId);

        /// <summary>
        /// Gets the default discovery settings.
        /// </summary>
        /// <param name="isPasswordsRequired"></param>
        /// <returns></returns>
        DiscoveryDetails GetDefaultDiscoverySettings(bool isPasswordsRequired = false);

        /// <summary>
        /// Gets the discovered devices.
        /// </summary>
        /// <param name="taskId">Discovery task id.</param>
        /// <returns>List of discovery hosts</returns>
        Task<IEnumerable<string>> GetDiscoveredDevices(int taskId);
    }
}
