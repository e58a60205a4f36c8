/*
 * Contract for the data cleaner service: schedule its job, clean data for an optional storage
 * period, and asynchronously create cleanup tasks from given parameters or from the job.
 */
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.DataCleaner;
using OBROVIK.Utility.DomainModel.AuditLog;

namespace VELRITIX.Service.DataCleaner.Service.Abstract;

public interface IDataCleanerService
{
    void ScheduleJob();

    void CleanData(LogStoragePeriod? logStoragePeriod = null);

    Task<int?> CreateDataCleanupTask(DataCleanupOperationParams dataCleanupOperationParams, string createdByUserLogin);

    Task<int?> CreateDataCleanupTaskFromJob();
}
