/*
 * Defines the job controller's public surface. Each method names the job list it acts on: locking,
 * counting and reading jobs in that list, cancelling jobs by ID, and returning that list's
 * SupportProperties. The properties report device facts such as generation, user authentication
 * and the fax module.
 */
namespace VELRITIX.AccessDevice.JobController
{
    using System.Collections.Generic;

    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
    using VELRITIX.AccessDevice.JobController.ModelHandling;
    using VELRITIX.AccessDevice.JobController.ValueObjects;

    public interface IJobController
    {
        bool LockTable(JobController.JobListTypes jobType);

        bool UnlockTable(JobController.JobListTypes jobType);

        bool CheckIsTableLocked(JobController.JobListTypes jobType);

        int GetRecordsCount(JobController.JobListTypes jobType);

        JobViewValue GetViewJob(JobController.JobListTypes jobType, int index);

        JobValue GetJob(JobController.JobListTypes jobType, JobViewValue jobView);

        int GetAvailableRecordsCount(JobController.JobListTypes jobType);

        JobValue GetJobLog(JobController.JobListTypes jobType, int index);

        bool IsUserAuthenticationEnabled { get; }

        bool IsFaxModuleInstalled { get; }

        bool SetInitalStateAfterLogging(JobController.JobListTypes jobType);

        JobController.DeviceGenerations DeviceGeneration { get; }

        bool CancelJob(JobController.JobListTypes jobType, List<int> cancelIDJobs);

        SupportProperties JobProperties(JobController.JobListTypes jobType);
    }
}
