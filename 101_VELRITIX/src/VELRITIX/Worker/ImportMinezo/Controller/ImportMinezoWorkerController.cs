/*
 * Runs a Minezo import worker operation: it checks that the operation's Target holds a file id,
 * hands that id to the import service, and reports progress at 20, 40 and 100 percent. The service
 * is resolved lazily from the IoC container on first use. Its result is returned unchanged as the
 * operation's result. The generic parameter is the concrete controller type, which matches the
 * ILogger<T> the constructor takes.
 */
using VELRITIX.Worker.ImportMinezo.Service.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System.Diagnostics;

namespace VELRITIX.Worker.ImportMinezo.Controller
{
    public abstract class ImportMinezoWorkerController<T> : WorkerDependendController<T> where T : ImportMinezoWorkerController<T>
    {
        private IImportMinezoWorkerService Service => _service.Value;
        private readonly Lazy<IImportMinezoWorkerService> _service = IoC.Instance().GetLazy<IImportMinezoWorkerService>();
        public ImportMinezoWorkerController(IRequestContainer requestContainer, ILogger<T> logger) : base(requestContainer, logger)
        {
        }

        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback progressCallBack)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            logger.LogDebug("ExecuteRequestedOperation() OperationType={0}; Target={1}; TargetType={2}, StartTime={3}",
                            operationDetails.OperationType, operationDetails.Target, operationDetails.TargetType,
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));


            progressCallBack(new OperationProgressDetails()
            {
                Progress = OperationProgressState._20pct
            });

            var fileId = operationDetails.Target;

            // A missing file id fails at once. IgnoreRetrySettings is set because repeating the
            // same empty input cannot succeed.
            if (string.IsNullOrEmpty(fileId))
            {
                logger.LogError("ExecuteRequestedOperation file id is null or empty");
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.ExecutionFailed,
                    StatusInfo = OperationStatusInfo.InputParameterIsNotValid,
                    IgnoreRetrySettings = true,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        SubOperation = new[]
                       {
                            new SubOperationDetailedJSONResult
                            {
                                Type = SubOperationType.FileId,
                                Result = OperationStatus.Failed
                            }
                        },
                        AdditionalParams = new Dictionary<string, string>
                        {
                           { SubOperationType.FileId.ToString(), "File id is null or empty" }
                        }
                    }
                };
            }

            // The 40 percent update is sent from the service's scanFinished callback, so it
            // appears only after the service has fetched its files.
            var returnVal = Service.Import(fileId, () =>
            {
                progressCallBack(new OperationProgressDetails()
                {
                    Progress = OperationProgressState._40pct
                });
            });
            // 100 percent is reported whatever the import returned, including a failed result.
            progressCallBack(new OperationProgressDetails()
            {
                Progress = OperationProgressState._100pct
            });

            sw.Stop();
            // The elapsed time covers validation, the import and all progress callbacks.
            logger.LogDebug($"ExecuteRequestedOperation device properties operation={operationDetails.OperationType}, time={sw.Elapsed.TotalSeconds}");

            return returnVal;
        }
    }
}
