/*
 * Declares retention cleanup by data kind. Ten of the eleven members take a LogStoragePeriod, and
 * ten return an OperationStatusInfo, so the result of each deletion can be checked on its own.
 */
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Abstract
{
    public interface IDataCleanerDataAccess
    {
        OperationStatusInfo DeleteToners(LogStoragePeriod period);
        OperationStatusInfo DeleteCounters(LogStoragePeriod period);
        OperationStatusInfo DeleteAlerts(LogStoragePeriod period);
        OperationStatusInfo DeleteReports(LogStoragePeriod period);
        OperationStatusInfo DeleteNotifications(LogStoragePeriod period);
        OperationStatusInfo DeleteAuditLogs(LogStoragePeriod period);
        /// <summary>
        /// This is the one cleanup member with no period parameter.
        /// </summary>
        OperationStatusInfo ClearQuartzJobs();
        OperationStatusInfo DeleteFinishedTasks(LogStoragePeriod period);
        OperationStatusInfo DeleteEventTracking(LogStoragePeriod period);
        OperationStatusInfo DeleteFileStorage(LogStoragePeriod period);
        /// <summary>
        /// Returns the unique ids as strings instead of a status, for the same period type that
        /// DeleteFileStorage takes.
        /// </summary>
        List<string> GetFileStorageUniqueIdsForDeletion(LogStoragePeriod period);
    }
}
