/*
 * Runs HyPAS application operations (list, install, upgrade, activate, deactivate or force
 * uninstall) against one target device and reports each outcome as an OperationExecutionResult.
 * ExecuteRequestedOperation rejects an empty target, fetches the device's adaptor parameters from
 * the service, probes connectivity, builds a HyPAS controller, forwards its progress events to the
 * caller's callback, switches on the operation type and finally detaches the handler and cleans up
 * the controller. The private operation methods share _service for device work, _dataAccess for
 * persisting the application list and _logTracer for recording operation details on results.
 * SetupIgnoreRetrySettings decides, per failed result, whether the task framework may retry it.
 */
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.HyPASController;
using VELRITIX.AccessDevice.HyPASController.Types;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Worker.HyPASManagement.Helpers;
using VELRITIX.Worker.HyPASManagement.Services.Abstract;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Helpers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OperationStatusMapping;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace VELRITIX.Worker.HyPASManagement.Controllers;

/// <summary>
/// The self-referencing constraint makes T the concrete derived controller, so the base class and
/// the ILogger&lt;T&gt; passed in are typed to that subclass.
/// </summary>
public abstract class HyPASManagementWorkerController<T> : WorkerDependendController<T> where T : HyPASManagementWorkerController<T>
{
    /// <summary>
    /// Supplies adaptor parameters, every HyPAS operation and device status updates;
    /// ExecuteRequestedOperation and each operation method depend on it.
    /// </summary>
    private readonly IHyPASManagementWorkerService _service;
    /// <summary>
    /// Used only by GetListOperation, to store the application list read from the device.
    /// </summary>
    private readonly IDeviceWorkerDataAccess _dataAccess;
    /// <summary>
    /// Operation result builder
    /// </summary>
    private readonly OperationResultBuilder _logTracer = new();

    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="requestContainer">Reference to request container (passed by DI)</param>
    /// <param name="hypasManagementWorkerService"></param>
    /// <param name="dataAccess"></param>
    /// <param name="logger">Reference to logger (passed by DI)</param>
    public HyPASManagementWorkerController(IRequestContainer requestContainer, IHyPASManagementWorkerService hypasManagementWorkerService, IDeviceWorkerDataAccess dataAccess, ILogger<T> logger) : base(requestContainer, logger)
    {
        _service = hypasManagementWorkerService;
        _dataAccess = dataAccess;
    }

    /// <summary>
    ///     Execute HyPASManagement requested operation
    /// </summary>
    /// <param name="operationDetails">Operation details</param>
    /// <param name="operationProgressUpdateCallback">Operation progress callback method</param>
    /// <returns>Operation execution result</returns>
    protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        logger.LogDebug($"{nameof(ExecuteRequestedOperation)}() started.");
        OperationExecutionResult operationExecutionResult = null;
        // Catches a null or empty target before any service call; the result fails with
        // DeviceNotFound and IgnoreRetrySettings set, so the framework does not retry it.
        if (string.IsNullOrEmpty(operationDetails.Target))
        {
            operationExecutionResult = new OperationExecutionResult();
            operationExecutionResult.IgnoreRetrySettings = true;
            operationExecutionResult.Status = OperationExecutionStatus.Failed;
            operationExecutionResult.StatusInfo = OperationStatusInfo.DeviceNotFound;
            _logTracer.ApplyOperation(operationExecutionResult,operationDetails.OperationType,operationDetails.Parameters);
            logger.LogDebug($"{nameof(ExecuteRequestedOperation)}() returned {operationExecutionResult}");
            return operationExecutionResult;
        }

        // Get adaptor params
        var addaptorParams = _service.GetAddaptorsParams(operationDetails.Target);
        var adaptorParams = new AdaptorParams(addaptorParams);

        // Get correct controller
        var restCallTypeHint = DeviceIdentifier.IsSameDevice(addaptorParams, (IDeviceController)null);
        // The controller is created from the raw adaptor parameters and is used only for the
        // connectivity probe below, not for the HyPAS work.
        var deviceController = DeviceController.GetController(addaptorParams);
        bool isConnected = false;
        // Connectivity is probed only when the device-identity check returns true; when it returns
        // false or null, isConnected stays false and the request takes the offline path below.
        if(restCallTypeHint == true)
        {
            isConnected = deviceController.IsDeviceConnected(logger);
        }

        // An offline or unprobed device fails with DeviceOffline and no retry; the target's stored
        // status is then set to Deleted through the service before returning.
        if (!isConnected)
        {
            operationExecutionResult = new OperationExecutionResult();
            operationExecutionResult.IgnoreRetrySettings = true;
            operationExecutionResult.Status = OperationExecutionStatus.Failed;
            operationExecutionResult.StatusInfo = OperationStatusInfo.DeviceOffline;
            _logTracer.ApplyOperation(operationExecutionResult, operationDetails.OperationType, operationDetails.Parameters);
            logger.LogDebug($"{nameof(ExecuteRequestedOperation)}() returned {operationExecutionResult}");
            _service.UpdateDeviceStatus(operationDetails.Target, DeviceStatus.Deleted);
            return operationExecutionResult;
        }

        // GetHyPASController asks the service for the adaptor parameters a second time rather than
        // reusing the ones fetched above.
        var hypasController = GetHyPASController(operationDetails.Target);

        // Converts the controller's raw uint progress through Util.Convert into an
        // OperationProgressState and passes it to the caller's callback as progress details.
        void ProgressChanged(uint progress)
        {
            OperationProgressState opProgressState = Util.Convert(progress);
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = opProgressState });
        }
        // The delegate is kept in a variable so the exact instance subscribed here is the one
        // detached after the switch.
        Action<uint> progressChangedHandler = ProgressChanged;
        hypasController.ProgressChanged += progressChangedHandler;
        // Deactivate and ForceUninstall share one handler; any type not listed falls to
        // DefaultOperation, which returns an invalid-operation-type result.
        switch (operationDetails.OperationType)
        {
            case OperationType.GetList:
                operationExecutionResult = GetListOperation(hypasController, operationDetails, operationProgressUpdateCallback);
                break;
            case OperationType.Install:
                // Blocking on Result waits for the async install to finish; an exception it raises
                // surfaces here wrapped in an AggregateException.
                operationExecutionResult = InstallOperation(hypasController, operationDetails, operationProgressUpdateCallback).Result;
                break;
            case OperationType.Upgrade:
                operationExecutionResult = UpgradeOperation(hypasController, operationDetails, operationProgressUpdateCallback).Result;
                break;
            case OperationType.Activate:
                operationExecutionResult = ActivateOperation(hypasController, operationDetails, operationProgressUpdateCallback);
                break;
            case OperationType.Deactivate:
            case OperationType.ForceUninstall:
                operationExecutionResult = DeactivateOperation(hypasController, operationDetails, operationProgressUpdateCallback);
                break;
            default:
                operationExecutionResult = DefaultOperation(operationDetails, operationProgressUpdateCallback);
                break;
        }
        // Detaching and CleanUp sit after the switch without a finally, so they run only when the
        // chosen operation returns a result rather than throwing.
        hypasController.ProgressChanged -= progressChangedHandler;
        hypasController.CleanUp();
        logger.LogDebug($"{nameof(ExecuteRequestedOperation)}() returned {operationExecutionResult}");
        return operationExecutionResult;
    }

    #region Private methods
    /// <summary>
    ///     Gets HyPASController for given device id
    /// </summary>
    /// <param name="targetDeviceId">Target device Id</param>
    /// <returns>Created HyPASController</returns>
    private IHyPASController GetHyPASController(string targetDeviceId)
    {
        var addaptorParams = _service.GetAddaptorsParams(targetDeviceId);

        // The null-coalescing falls back to ModelName only when BaseModelName is null; an empty
        // BaseModelName is passed through unchanged.
        string baseModelName = addaptorParams.BaseModelName ?? addaptorParams.ModelName;
        // Device login name and password from the adaptor parameters become the credentials the
        // HyPAS controller uses.
        var credentials = new UserValue(addaptorParams.LoginUserName, addaptorParams.LoginPassword);
        var adapterParams = new AdaptorParams(addaptorParams);

        return HyPASBaseController.GetController(baseModelName, credentials, adapterParams,
            5,
            60,
            logger, true);
    }

    /// <summary>
    ///     Performs GetHypasList operation
    /// </summary>
    /// <param name="controller">IHypasController parameter</param>
    /// <param name="operationDetails">Operation details</param>
    /// <param name="operationProgressUpdateCallback">Callback function used to update operation progress</param>
    /// <returns>Operation execution result</returns>
    private OperationExecutionResult GetListOperation(IHyPASController controller, OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        var deviceId = operationDetails.Target;
        logger.LogDebug($"{nameof(GetListOperation)}() started for device ID=\"{LogProtector.Hash(deviceId)}\"");
        OperationExecutionResult operationExecutionResult = null;

        try
        {
            // A target such as "  " passes the IsNullOrEmpty check in ExecuteRequestedOperation
            // but is rejected here with DeviceNotFound.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                operationExecutionResult = TaskResultHelper.GetErrorResult(SubOperationType.GetApplicationListOperation, OperationStatusInfo.DeviceNotFound, "Invalid deviceId", null, null, true);
                _logTracer.ApplyOperation(operationExecutionResult, operationDetails.OperationType, operationDetails.Parameters);
                return operationExecutionResult;
            }

            // Reads the installed applications from the device, then replaces the stored records
            // for this device with them; a false return means the store update did not succeed.
            var hypasApplications = _service.GetHyPASList(controller);
            var dbSavedApplications =  _dataAccess.UpdateHyPASApplications(deviceId, hypasApplications);

            // Check if device HyPAS application are correctly updated in the database
            if (!dbSavedApplications)
            {
                logger.LogError($"{nameof(GetListOperation)}() has failed. Error occured during updating HyPAS application records in the data base");
                operationExecutionResult = TaskResultHelper.GetUnknownError(SubOperationType.GetApplicationListOperation, "Failed to update HyPAS application entries in the data base", true);
                _logTracer.ApplyOperation(operationExecutionResult, operationDetails.OperationType, operationDetails.Parameters);
                return operationExecutionResult;
            }

            // Finished progress is reported only on the success path; the early returns and the
            // catch block send no progress.
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Finished });
            operationExecutionResult = new OperationExecutionResult();
            operationExecutionResult.Success();
            logger.LogDebug($"{nameof(GetListOperation)}() finished successfuly for deviceId=\"{LogProtector.Hash(deviceId)}\"");
        }
        catch (Exception e)
        {
            // The exception is mapped to a status info through Util, so the failure reason depends
            // on the exception type rather than being fixed.
            var operationStatus = Util.GetOperationStatusInfo(e);
            string message = $"Could not retrieve HyPAS applications for device ID=\"{LogProtector.Hash(deviceId)}\"";
            logger.LogError($"{message}. Exception: {e}");
            operationExecutionResult = new OperationExecutionResult();
            operationExecutionResult.Status = OperationExecutionStatus.Failed;
            operationExecutionResult.StatusInfo = operationStatus;
            _logTracer.ApplyOperation(operationExecutionResult, operationDetails.OperationType, operationDetails.Parameters);
        }
        finally
        {
            // Runs on every exit, including the early returns; passing true makes any Failed
            // result non-retryable, while a successful result is left unchanged.
            SetupIgnoreRetrySettings(operationExecutionResult, true);
            logger.LogDebug($"{nameof(GetListOperation)}() returned {operationExecutionResult} for device ID=\"{deviceId}\"");
        }

        return operationExecutionResult;
    }

    /// <summary>
    ///     Performs InstallHyPAS operation
    /// </summary>
    /// <param name="controller">IHypasController parameter</param>
    /// <param name="operationDetails">Operation details</param>
    /// <param name="operationProgressUpdateCallback">Callback function used to update operation progress</param>
    /// <returns>Operation execution result</returns>
    private async Task<OperationExecutionResult> InstallOperation(IHyPASController controller, OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        // Operation parameters arrive as a JSON string; the service's int progress values go
        // through UpdateProgress, which drops values that are not OperationProgressState members.
        var installParams = JsonHelpers.CreateFromJsonString<InstallParameters>(operationDetails.Parameters);
        return await _service.InstallHyPAS(controller, operationDetails.Target, installParams, progress =>
        {
            UpdateProgress(progress, operationProgressUpdateCallback);
        });
    }

    /// <summary>
    ///     Performs UpgradeHyPAS operation
    /// </summary>
    /// <param name="controller">IHypasController parameter</param>
    /// <param name="operationDetails">Operation details</param>
    /// <param name="operationProgressUpdateCallback">Callback function used to update operation progress</param>
    /// <returns>Operation execution result</returns>
    private async Task<OperationExecutionResult> UpgradeOperation(IHyPASController controller, OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        // Same flow as InstallOperation, but the JSON is read as UpgradeParameters and the
        // service's upgrade call is used.
        var upgradeParams = JsonHelpers.CreateFromJsonString<UpgradeParameters>(operationDetails.Parameters);
        return await _service.UpgradeHyPAS(controller, operationDetails.Target, upgradeParams, progress =>
            {
                UpdateProgress(progress, operationProgressUpdateCallback);
            });
    }

    /// <summary>
    ///     Performs ActivateHyPAS operation
    /// </summary>
    /// <param name="controller">IHypasController parameter</param>
    /// <param name="operationDetails">Operation details</param>
    /// <param name="operationProgressUpdateCallback">Callback function used to update operation progress</param>
    /// <returns>Operation execution result</returns>
    private OperationExecutionResult ActivateOperation(IHyPASController controller, OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        var activateParams = JsonHelpers.CreateFromJsonString<ActivateParameters>(operationDetails.Parameters);

        // The task runs once per device, so every record of the target device is activated; the
        // later results are appended to the first one's.
        OperationExecutionResult operationExecutionResult = null;
        // Only records whose DeviceId equals the target are sent to the device. For example, with
        // three matching records, the first record's result is returned and the second and third
        // only add sub-operations to it.
        foreach (var activateHypasApplication in activateParams.ActivateApplicationRecords.Where(x => x.DeviceId == operationDetails.Target))
        {
            var applicationResult = _service.ActivateHyPAS(controller, operationDetails.Target,
                activateHypasApplication.ApplicationId,
                activateHypasApplication.ApplicationName,
                activateHypasApplication.ApplicationVersion,
                activateHypasApplication.LicenseKey,
                activateHypasApplication.LicenseType);
            if (operationExecutionResult == null)
            {
                operationExecutionResult = applicationResult;
                continue;
            }

            // Each later sub-operation is appended with that later application's own Status and
            // StatusInfo, so a per-application outcome stays visible inside the combined result.
            foreach (var subOperation in applicationResult.OperationOutputResult.SubOperation)
            {
                _logTracer.AppendSubOperation(operationExecutionResult, subOperation.Type, applicationResult.Status,
                    applicationResult.StatusInfo, subOperation.Name, subOperation.Value);
            }
        }
        operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Finished });
        // Retry suppression depends on the request's IsSingleSet flag; when it is false, the
        // failure's status info decides.
        SetupIgnoreRetrySettings(operationExecutionResult, activateParams.IsSingleSet);
        return operationExecutionResult;
    }

    /// <summary>
    ///     Performs DeactivateHyPAS operation
    /// </summary>
    /// <param name="controller">IHypasController parameter</param>
    /// <param name="operationDetails">Operation details</param>
    /// <param name="operationProgressUpdateCallback">Callback function used to update operation progress</param>
    /// <returns>Operation execution result</returns>
    private OperationExecutionResult DeactivateOperation(IHyPASController controller, OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        OperationExecutionResult operationExecutionResult;
        var deactivateParams = JsonHelpers.CreateFromJsonString<DeactivateParameters>(operationDetails.Parameters);
        // Unlike activation, every record is passed to the service in one call without filtering
        // by device here, together with the uninstall option from the parameters.
        operationExecutionResult = _service.DeactivateHyPAS(controller, operationDetails.Target, deactivateParams.DeactivateApplicationRecords, deactivateParams.UninstallOption);

        operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Finished });
        SetupIgnoreRetrySettings(operationExecutionResult, deactivateParams.IsSingleSet);
        return operationExecutionResult;            
    }

    /// <summary>
    ///     Default operation for unsupported OperationType
    /// </summary>
    /// <param name="operationDetails"></param>
    /// <param name="operationProgressUpdateCallback">Callback function used to update operation progress</param>
    /// <returns>Status about the operation performed</returns>
    private OperationExecutionResult DefaultOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        // Returns the helper's invalid-operation-type result without calling
        // SetupIgnoreRetrySettings, so its retry flag is whatever the helper set.
        var operationExecutionResult = TaskResultHelper.GetInvalidOperationType();
        _logTracer.ApplyOperation(operationExecutionResult,operationDetails.OperationType,operationDetails.Parameters);
        logger.LogError($"{nameof(DefaultOperation)}(). Invalid operation type - \"{operationDetails.OperationType}\". Returned {operationExecutionResult}");
        return operationExecutionResult;
    }

    #endregion
    /// <summary>
    /// Protected pass-through to the static HyPASBaseController check, exposed for derived
    /// controllers.
    /// </summary>
    protected bool IsBravaLiaSupportModel(string modelName)
    {
        return HyPASBaseController.IsBravaLiaSupportModel(modelName);
    }

    /// <summary>
    /// Setup IgnoreRetrySettings for OperationExecutionResult based on operation status info
    /// </summary>
    /// <param name="executionResult">Operation execution result</param>
    /// <param name="isSingleOperation">Single set option</param>
    private void SetupIgnoreRetrySettings(OperationExecutionResult executionResult, bool isSingleOperation)
    {
        logger.LogDebug($"{nameof(SetupIgnoreRetrySettings)}({executionResult}, {isSingleOperation}) started");

        // Only Failed results are touched, and the flag is only ever set to true, never cleared.
        // For example, a failure with isSingleOperation false and a status that Util.CanRetry
        // accepts keeps its existing IgnoreRetrySettings value.
        if (executionResult.Status == OperationExecutionStatus.Failed)
        {
            // Ignore retries if single set option is checked
            if (isSingleOperation)
            {
                executionResult.IgnoreRetrySettings = true;
            }
            // Do not retry this operation on retry based on status info (includes multi operation process)
            else if (!Util.CanRetry(executionResult.StatusInfo))
            {
                executionResult.IgnoreRetrySettings = true;
            }
        }


        logger.LogDebug($"{nameof(SetupIgnoreRetrySettings)}({executionResult}, {isSingleOperation}) finished");
    }

    private void UpdateProgress(int progress, OperationProgressUpdateCallback callback)
    {
        // Check if value is valid (in case of future progress values)
        if (Enum.IsDefined(typeof(OperationProgressState), progress))
        {
            callback(new OperationProgressDetails { Progress = (OperationProgressState)progress });
        }
    }
}
