/*
 * Defines the per-list job operations: reading jobs by index or view, locking and unlocking the
 * table, reporting record counts and resetting state after logging.
 */
namespace JobListing
{
    using VELRITIX.AccessDevice.JobController.ValueObjects;

    internal interface ITypedJobOperator
    {
        JobViewValue GetViewJob(int index);

        JobValue GetJob(JobViewValue jobView);

        JobValue GetJobLog(int index);

        bool LockTable();

        bool UnlockTable();

        bool CheckIsTableLocked();

        int GetRecordsCount();

        int GetAvailableRecordsCount();

        bool SetInitalStateAfterLogging();
    }
}
