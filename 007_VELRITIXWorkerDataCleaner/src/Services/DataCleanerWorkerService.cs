/*
 * Carries out one cleanup per call by mapping the operation type to a call on the injected data
 * access. The data access receives the retention period and returns the status that goes back to
 * the controller. The period DataAtAllTimes is refused for every type before any deletion,
 * including the Quartz job cleanup, which does not use the period. File storage cleanup is the one
 * case with two steps: files are removed from the file store by the unique ids the data access
 * reports, and then the records are deleted. The group operation type has no case here and is
 * answered with UnknownOperationCode, so the controller expands it into the individual types
 * instead. Exceptions from the data access or the file store are not caught here and reach the
 * caller.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DataCleaner;
using VELRITIX.Worker.DataCleaner.Services.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.DataCleaner.Services
{
    public class DataCleanerWorkerService : IDataCleanerWorkerService
    {
        private IDataCleanerDataAccess dataAccess;
        private ILogger<IDataCleanerWorkerService> logger;
        private IFileStorage fileStorage;

        public DataCleanerWorkerService(IDataCleanerDataAccess dataAccess, IFileStorage fileStorage, ILogger<IDataCleanerWorkerService> logger)
        {
            this.dataAccess = dataAccess;
            this.fileStorage = fileStorage;
            this.logger = logger;
        }

        public OperationStatusInfo CleanData(LogStoragePeriod logStoragePeriod, OperationType operationType)
        {
            // Returns OperationParameterProblem, which the controller's CleanData counts as a
            // failure.
            if (logStoragePeriod.Equals(LogStoragePeriod.DataAtAllTimes))
            {
                this.logger.LogError($"CleanData(). Cannot proceed with logStoragePeriod:{logStoragePeriod}");
                return OperationStatusInfo.OperationParameterProblem;
            }

            OperationStatusInfo result = OperationStatusInfo.OperationFinishedSuccessfully;
            switch (operationType)
            {
                case OperationType.A_DDT_DataCleanupAlert:
                    result = this.dataAccess.DeleteAlerts(logStoragePeriod);
                    break;
                case OperationType.A_DDT_DataCleanupCounter:
                    result = this.dataAccess.DeleteCounters(logStoragePeriod);
                    break;
                case OperationType.A_DDT_DataCleanupTonerCartridge:
                    result = this.dataAccess.DeleteToners(logStoragePeriod);
                    break;
                case OperationType.A_DDT_DataCleanupNotification:
                    result = this.dataAccess.DeleteNotifications(logStoragePeriod);
                    break;
                case OperationType.A_DDT_DataCleanupReport:
                    result = this.dataAccess.DeleteReports(logStoragePeriod);
                    break;
                case OperationType.A_DDT_DataCleanupTaskManager:
                    result = this.dataAccess.DeleteFinishedTasks(logStoragePeriod);
                    break;
                case OperationType.A_DDT_DataCleanupClearBrokenQuartzJobs:
                    result = this.dataAccess.ClearQuartzJobs();
                    break;
                case OperationType.A_DDT_DataCleanupEventTracker:
                    result = this.dataAccess.DeleteEventTracking(logStoragePeriod);
                    break;
                case OperationType.A_DDT_DataCleanupFileStorage:
                    // The ids are read while the records still exist, and the files are deleted
                    // before the records. If DeleteFile throws, the loop stops, the remaining
                    // files stay and DeleteFileStorage is not reached.
                    List<string> uniqueIdsForDeletion = this.dataAccess.GetFileStorageUniqueIdsForDeletion(logStoragePeriod);
                    // A null or empty list skips straight to the record deletion.
                    if (uniqueIdsForDeletion != null && uniqueIdsForDeletion.Count > 0)
                    {
                        foreach (string uniqueId in uniqueIdsForDeletion)
                        {
                            this.fileStorage.DeleteFile(uniqueId);
                        }
                    }

                    result = this.dataAccess.DeleteFileStorage(logStoragePeriod);
                    break;
                // Reached by the group type and by any type not listed above.
                default:
                    this.logger.LogError($"CleanData(). Unexpected cleanup target:{operationType}");
                    result = OperationStatusInfo.UnknownOperationCode;
                    break;
            }

            return result;
        }
    }
}
