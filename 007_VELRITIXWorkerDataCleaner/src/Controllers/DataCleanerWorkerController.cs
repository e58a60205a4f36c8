/*
 * Runs data-cleanup operations handed to the worker. ExecuteRequestedOperation rejects any
 * operation type outside the supported list. DoCleanup then parses the JSON parameters and either
 * runs one cleanup or, for the group operation, runs every other supported cleanup in list order.
 * Each single cleanup goes through CleanData, which calls the injected service and turns its
 * status code, or any exception, into a success flag plus a status. The supported list is built
 * once in the constructor and serves both as the filter and as the order of the group run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.Worker.DataCleaner.Services.Abstract;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Worker.Base.Models;
using VELRITIX.Utility.DomainModel.DataCleaner;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.AuditLog;

namespace VELRITIX.Worker.DataCleaner.Controllers
{
    public class DataCleanerWorkerController<T> : WorkerDependendController<T> where T : DataCleanerWorkerController<T>
    {
        private readonly IDataCleanerWorkerService dataCleanerWorkerService;

        private readonly List<OperationType> supportedOperations;

        public DataCleanerWorkerController(IRequestContainer requestContainer, IDataCleanerWorkerService service, ILogger<T> logger)
            : base(requestContainer, logger)
        {
            // Holds the group operation at index 0, followed by the nine individual cleanups.
            // DoCleanup's group loop starts at index 1, so moving entries in this list changes
            // which one is skipped and the order the cleanups run in.
            this.supportedOperations = new List<OperationType>
            {
                OperationType.A_DDT_DataCleanupGrpDataCleanup,
                OperationType.A_DDT_DataCleanupAlert,
                OperationType.A_DDT_DataCleanupCounter,
                OperationType.A_DDT_DataCleanupTonerCartridge,
                OperationType.A_DDT_DataCleanupNotification,
                OperationType.A_DDT_DataCleanupReport,
                OperationType.A_DDT_DataCleanupTaskManager,
                OperationType.A_DDT_DataCleanupClearBrokenQuartzJobs,
                OperationType.A_DDT_DataCleanupEventTracker,
                OperationType.A_DDT_DataCleanupFileStorage
            };
            this.dataCleanerWorkerService = service;
        }

        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            OperationExecutionResult result = null;

            this.logger.LogDebug("ExecuteRequestedOperation() OperationType={0}; Target={1}; TargetType={2}, StartTime={3}", operationDetails.OperationType, operationDetails.Target, operationDetails.TargetType, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            // Unsupported types never reach DoCleanup; they return Error with
            // UnknownOperationCode, and no parameters are parsed.
            if (this.supportedOperations.Contains(operationDetails.OperationType))
            {
                result = DoCleanup(operationDetails.OperationType, operationDetails.Parameters, operationProgressUpdateCallback);
            }
            else
            {
                result = new OperationExecutionResult() { Status = OperationExecutionStatus.Error, StatusInfo = OperationStatusInfo.UnknownOperationCode };
            }

            return result;
        }

        private OperationExecutionResult DoCleanup(OperationType operationType, string operationParams, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // Null or empty parameters fail before any parsing, with the same
            // OperationParameterProblem status as JSON that cannot be read.
            if (String.IsNullOrEmpty(operationParams))
            {
                return new OperationExecutionResult() { Status = OperationExecutionStatus.Error, StatusInfo = OperationStatusInfo.OperationParameterProblem };
            }

            DataCleanupOperationParams dataCleanupOperationParams;
            try
            {
                dataCleanupOperationParams = JsonHelpers.CreateFromJsonString<DataCleanupOperationParams>(operationParams);
            }
            catch (Exception e)
            {
                this.logger.LogError(e, $"CleanData(). Invalid operationParam.");
                return new OperationExecutionResult() { Status = OperationExecutionStatus.Error, StatusInfo = OperationStatusInfo.OperationParameterProblem };
            }

            // IsSingleOperation set together with the group type selects the combined run. With
            // the flag set and any other type, neither branch matches and the method ends with
            // OperationParameterProblem.
            if (dataCleanupOperationParams.IsSingleOperation && operationType == OperationType.A_DDT_DataCleanupGrpDataCleanup)
            {
                Dictionary<string, string> detailedResults = new Dictionary<string, string>();

                // Starts at 1 to skip the group entry itself. The run stops at the first failed
                // cleanup, so the map holds OK for the cleanups done, NG for the failing one and
                // no key for those after it. For example, if the Counter cleanup fails, the map
                // has the Alert type as OK, the Counter type as NG and nothing else.
                for(int i = 1; i < this.supportedOperations.Count; i++)
                {
                    OperationType currOperationType = this.supportedOperations[i];
                    OperationStatusInfo statusInfo = OperationStatusInfo.NotSet;

                    // Add throws on a duplicate key, which the list's distinct entries avoid. The
                    // placeholder value is always replaced with OK or NG before the map is
                    // returned.
                    detailedResults.Add($"{currOperationType}", "Cleaning");
                    if (!CleanData(dataCleanupOperationParams.LogStoragePeriod, currOperationType, out statusInfo))
                    {
                        detailedResults[$"{currOperationType}"] = "NG";
                        return new OperationExecutionResult() { Status = OperationExecutionStatus.Error, StatusInfo = statusInfo, OperationOutputResult = new OperationDetailedJSONResult() { AdditionalParams = detailedResults } };
                    }
                    else
                    {
                        detailedResults[$"{currOperationType}"] = "OK";
                    }
                }

                return new OperationExecutionResult() { Status = OperationExecutionStatus.Finished, OperationOutputResult = new OperationDetailedJSONResult() { AdditionalParams = detailedResults } };
            }
            else if (!dataCleanupOperationParams.IsSingleOperation && this.supportedOperations.Contains(operationType))
            {
                OperationStatusInfo statusInfo = OperationStatusInfo.NotSet;

                if (CleanData(dataCleanupOperationParams.LogStoragePeriod, operationType, out statusInfo))
                {
                    // Both outcomes set ContinueTargetExecutionChain, which the group run and the
                    // parameter error paths leave at its default.
                    return new OperationExecutionResult() { Status = OperationExecutionStatus.Finished, StatusInfo = statusInfo, ContinueTargetExecutionChain = true };
                }
                else
                {
                    return new OperationExecutionResult() { Status = OperationExecutionStatus.Error, StatusInfo = statusInfo, ContinueTargetExecutionChain = true };
                }
            }

            return new OperationExecutionResult() { Status = OperationExecutionStatus.Error, StatusInfo = OperationStatusInfo.OperationParameterProblem };
        }

        /// <summary>
        /// Wraps the service call so that no exception escapes into DoCleanup's loop. A throw
        /// becomes FatalError and false, and it is logged with the operation type.
        /// </summary>
        private bool CleanData(LogStoragePeriod logStoragePeriod, OperationType operationType, out OperationStatusInfo statusInfo)
        {
            try
            {
                statusInfo = this.dataCleanerWorkerService.CleanData(logStoragePeriod, operationType);
                // NotSet is also counted as success, besides a normal finish and the data cleaner
                // data access's own success code.
                return statusInfo == OperationStatusInfo.OperationFinishedSuccessfully || statusInfo == OperationStatusInfo.NotSet
                    || statusInfo == OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull;
            }
            catch (Exception e)
            {
                this.logger.LogError(e, $"DoCleanup(). Failed to clean {operationType}.");
                statusInfo = OperationStatusInfo.FatalError;
                return false;
            }
        }
    }
}
