/*
 * Dispatches operations sent to the backup and restore worker to IBackupRestoreWorkerService.
 * ExecuteRequestedOperation switches on the operation type: backup calls BackupDatabase, restore
 * reads the package file name from the operation's JSON parameters and calls Restore, and any
 * other type gets the invalid operation result. Each service status becomes an
 * OperationExecutionResult that keeps the detailed OperationStatusInfo and is Ok only when that
 * status is Ok, otherwise Failed. The class is abstract and generic over its own derived type,
 * which types the logger passed to the base.
 */
using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.BackupRestore;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.BackupRestore.Services;

namespace OBROVIK.Worker.BackupRestore.Controllers
{
    /// <summary>
    /// Base controller that executes backup and restore operations.
    /// </summary>
    /// <typeparam name="T">Service</typeparam>
    public abstract class BackupRestoreWorkerController<T> : WorkerDependendController<T>
        where T : BackupRestoreWorkerController<T>
    {
        private readonly IBackupRestoreWorkerService backupRestoreWorkerService;

        protected BackupRestoreWorkerController(IRequestContainer requestContainer, IBackupRestoreWorkerService backupRestoreWorkerService, ILogger<T> logger)
            : base (requestContainer, logger)
        {
            this.backupRestoreWorkerService = backupRestoreWorkerService;
        }

        /// <inheritdoc />
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug("BackupRestoreWorkerController start OperationType={0}", operationDetails.OperationType);

            OperationExecutionResult returnedResult = null;

            switch (operationDetails.OperationType)
            {
                case OperationType.InternalServiceDatabaseBackup:
                    returnedResult = this.Backup(operationDetails, operationProgressUpdateCallback);
                    break;
                case OperationType.InternalServiceDatabaseRestore:
                    returnedResult = this.Restore(operationDetails, operationProgressUpdateCallback);
                    break;
                // An unrecognised type yields an error result rather than an exception.
                default:
                    returnedResult = this.DefaultOperation(operationDetails, operationProgressUpdateCallback);
                    break;
            }

            return returnedResult;
        }

        private OperationExecutionResult Backup(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // A backup takes no input from operationDetails; the target folder comes from the
            // stored backup configuration.
            OperationStatusInfo returnedStatus = backupRestoreWorkerService.BackupDatabase();

            return new OperationExecutionResult
            {
                StatusInfo = returnedStatus,
                Status = returnedStatus == OperationStatusInfo.Ok
                ? OperationExecutionStatus.Ok
                : OperationExecutionStatus.Failed
            };
        }

        private OperationExecutionResult Restore(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // Parameters holds JSON whose FileName is the package name inside the backup folder;
            // the service validates that name before using it.
            var restoreInput = JsonHelpers.CreateFromJsonString<RestoreOperationParams>(operationDetails.Parameters);
            OperationStatusInfo returnedStatus = backupRestoreWorkerService.Restore(restoreInput.FileName);

            return new OperationExecutionResult
            {
                StatusInfo = returnedStatus,
                Status = returnedStatus == OperationStatusInfo.Ok
                ? OperationExecutionStatus.Ok
                : OperationExecutionStatus.Failed
            };
        }

        /// <summary>
        /// This method will be executed if service not recognized requested operation type
        /// </summary>
        /// <param name="operationDetails">Operation details </param>
        /// <param name="operationProgressUpdateCallback">Callback method that service can use to update progress information</param>
        /// <returns>The result about operation execution</returns>
        private OperationExecutionResult DefaultOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            OperationExecutionResult returnedResult = TaskResultHelper.GetInvalidOperationType();
            logger.LogError($"{nameof(DefaultOperation)}(). Invalid operation type - \"{operationDetails.OperationType}\". Returned {returnedResult}");

            return returnedResult;
        }
    }
}
