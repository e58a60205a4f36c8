namespace VELRITIX.Service.CertificateManagement.Services
{
    /// <summary>
    /// The task states in which a task has not finished yet, by the numbers the task manager
    /// stores in status_id (OBROVIK.Utility.DomainModel.TaskManager.Enum.Status: 0 scheduled,
    /// 4 pending = initialized, 1 in progress = running).
    /// </summary>
    internal enum TaskState
    {
        Scheduled = 0,
        Running = 1,
        Initialized = 4
    }
}
