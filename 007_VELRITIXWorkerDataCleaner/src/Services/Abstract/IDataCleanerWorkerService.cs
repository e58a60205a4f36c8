/*
 * Contract for running one cleanup type against a retention period and reporting the outcome as a
 * status code.
 */
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.DataCleaner.Services.Abstract
{
    public interface IDataCleanerWorkerService
    {
        OperationStatusInfo CleanData(LogStoragePeriod storagePeriod, OperationType operationType);
    }
}
