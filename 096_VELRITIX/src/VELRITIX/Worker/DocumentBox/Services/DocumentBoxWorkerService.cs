/*
 * Runs one requested document-box operation against a device and returns its result. It checks, in
 * order, that the target id is set, that the device answers, that it supports document boxes, and
 * that the box controller can log in. It returns a failure result at the first check that fails.
 * It then prepares the parameter string for the operation type, builds the matching handler
 * through DocumentBoxHandler.CreateHandler, and runs it. For save requests, boxes of types the
 * device cannot hold are removed beforehand and reported back as warnings merged into the
 * handler's result, and the box controller is logged out after the handler returns.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using DocumentBoxOperations;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.DocumentBox.Services;

public class DocumentBoxWorkerService : WorkerServiceExtension, IDocumentBoxWorkerService
{
    /// <summary>
    /// Both dependencies are resolved from the container when the service is constructed.
    /// </summary>
    private readonly IDocumentBoxDataAccess documentBoxDataAccess = IoC.Instance().Get<IDocumentBoxDataAccess>();
    private readonly IDeviceFilterService deviceFilterService = IoC.Instance().Get<IDeviceFilterService>();
    
    /// <summary>
    /// The logger is resolved only on the first Logger() call.
    /// </summary>
    private readonly Lazy<ILogger<DocumentBoxWorkerService>> lazyLogger = IoC.Instance().GetLazy<ILogger<DocumentBoxWorkerService>>();
    private ILogger<DocumentBoxWorkerService> Logger() => lazyLogger.Value;

    public OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, Action<OperationProgressState> updateProgress)
    {
        var operationType = operationDetails.OperationType;
        string deviceId = operationDetails.Target;

        // A blank or whitespace-only target fails at once, with IgnoreRetrySettings set, before
        // any device access.
        if (string.IsNullOrWhiteSpace(deviceId))
        {
            return new OperationExecutionResult 
            { 
                Status = OperationExecutionStatus.Failure, 
                StatusInfo = OperationStatusInfo.InvalidDeviceId,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    AdditionalParams = new Dictionary<string, string> { { "Result", "Invalid deviceId" } }
                },
                IgnoreRetrySettings = true
            };
        }

        IDeviceDataAccess deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();
        // Adaptor parameters of the target device; both controllers below are built from them.
        DeviceAdaptorParams adaptorParams = GetAddaptorsParams(deviceId);

        // A separate AdaptorParams object built from adaptorParams; only it receives the trimmed
        // firmware version and is used for the box controller, while the device controller is
        // built from adaptorParams itself.
        AdaptorParams adapterParams = new AdaptorParams(adaptorParams);
        // Keeps the last seven characters of the firmware version, or the whole value when it is
        // shorter or missing.
        var firmwareVersion = adaptorParams.SystemFirmwareVersion;
        adapterParams.AdaptorSoapParams.VersionSystem = firmwareVersion?.Length > 7 ? firmwareVersion.Substring(firmwareVersion.Length - 7) : firmwareVersion;
        IDeviceController deviceController = DeviceController.GetController(adaptorParams);

        if (!deviceController.IsDeviceConnected(Logger()))
        {
            Logger().LogWarning("ExecuteRequestedOperation ip=<{0}>, device is not connected", adaptorParams.IpAddress);
            // The device is marked NotConnected in storage before returning; none of the other
            // early checks writes a device status.
            deviceDataAccess.UpdateDeviceStatus(deviceId, DeviceStatus.NotConnected);
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failure,
                StatusInfo = OperationStatusInfo.NotConnected,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    AdditionalParams = new Dictionary<string, string> { { "Result", "Extraction Document box from device has failed. Device is not connected" } }
                }
            };
        }

        // This failure sets ContinueTargetExecutionChain, unlike the not-connected case above.
        if (deviceFilterService.IsDocumentBoxSupported(deviceId, deviceController) == false)
        {
            Logger().LogWarning("ExecuteRequestedOperation ip=<{0}>, device doesn't support document box", adaptorParams.IpAddress);
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failure,
                StatusInfo = OperationStatusInfo.DeviceIsNotSupportDocumentBox,
                ContinueTargetExecutionChain = true,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    AdditionalParams = new Dictionary<string, string> { { "Result", "Device doesn't support document box" } }
                }
            };
        }

        IDocumentBoxController documentBoxController = DocumentBoxController.GetController(adaptorParams.BaseModelName, adapterParams);
        bool loginResult;
        // Only DeviceControllerException is mapped to UnreachableDevice; any other exception from
        // login propagates out of this method.
        try
        {
            loginResult = documentBoxController.login(adaptorParams.LoginUserName, adaptorParams.LoginPassword, false);
        }
        catch (DeviceControllerException)
        {
            Logger().LogWarning("ExecuteRequestedOperation ip=<{0}>, DeviceControllerException", adaptorParams.IpAddress);
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failure,
                StatusInfo = OperationStatusInfo.UnreachableDevice,
                ContinueTargetExecutionChain = true,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    AdditionalParams = new Dictionary<string, string> { { "Result", "Extraction Document box from device has failed. Device communication error" } }
                }
            };
        }

        // A false login result is reported as an auth error, also with
        // ContinueTargetExecutionChain set.
        if (!loginResult)
        {
            Logger().LogWarning("ExecuteRequestedOperation ip=<{0}>, auth error", adaptorParams.IpAddress);
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failure,
                StatusInfo = OperationStatusInfo.AuthError,
                ContinueTargetExecutionChain = true,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    AdditionalParams = new Dictionary<string, string> { { "Result", "Extraction Document box from device has failed. Auth error" } }
                }
            };
        }
        // setServer runs only after a successful login.
        documentBoxController.setServer(adaptorParams.BaseModelName, adaptorParams.IpAddress);

        // Stays empty except for save requests, so the warning merge below applies only to them.
        List<Utility.DomainModel.DocumentBox.DocumentBox> deletedBoxes = new List<Utility.DomainModel.DocumentBox.DocumentBox>();

        string parameters;
        // Stays null unless an add-items request names a source device.
        IDocumentBoxController sourceDocumentBoxController = null;

        // Save: the submitted JSON is parsed, unsupported added boxes are removed, and the reduced
        // data is serialized again as the handler's parameters.
        if (operationType == OperationType.DocumentBoxSave)
        {
            SubmittingData data = JsonHelpers.CreateFromJsonString<SubmittingData>(operationDetails.Parameters);
            deletedBoxes = RemoveNotSupportedBox(deviceController, deviceId, ref data);
            parameters = JsonHelpers.Serialize(data);
        }
        else if (operationType == OperationType.DocumentBoxAddItems)
        {
            parameters = operationDetails.Parameters;
            var currentConfigurationInfo = JsonHelpers.CreateFromJsonString<DocumentBoxConfigurationInfo>(parameters);
            // When a source device is named, a second box controller is built for it and logged
            // in. A failed or throwing login is only logged; setServer is then skipped, but the
            // handler still receives that controller.
            if (!string.IsNullOrEmpty(currentConfigurationInfo.SourceDevice))
            {
                DeviceAdaptorParams srcDeviceParams = GetAddaptorsParams(currentConfigurationInfo.SourceDevice);

                AdaptorParams srcDeviceAdapterParams = new AdaptorParams(srcDeviceParams);

                sourceDocumentBoxController = DocumentBoxController.GetController(srcDeviceParams.BaseModelName, srcDeviceAdapterParams);
                try
                {
                    bool sourceLoginResult = sourceDocumentBoxController.login(srcDeviceParams.LoginUserName, srcDeviceParams.LoginPassword, false);
                    if (sourceLoginResult)
                    {
                        sourceDocumentBoxController.setServer(srcDeviceParams.BaseModelName, srcDeviceParams.IpAddress);
                    }
                    else
                    {
                        Logger().LogDebug("ExecuteRequestedOperation(): DocumentBoxAddItems: Source Device authentication failed, export aborted");
                    }
                }
                catch (Exception)
                {
                    Logger().LogError("ExecuteRequestedOperation(): DocumentBoxAddItems: Source Device cannot login, export aborted");
                }
            }
        }
        else
        {
            parameters = operationDetails.Parameters;
        }

        // CreateHandler throws ArgumentException for operation types it does not map. That
        // exception is not caught here, so the logout below is then not reached.
        OperationExecutionResult result = DocumentBoxHandler.CreateHandler(operationType, deviceId, adaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress).Execute(parameters);

        // When boxes were dropped, their warnings come first, followed by the handler's own
        // sub-operations. The result is then set to Failure with SuccessWithWarnings, and its
        // output is replaced by that list alone. Example: two dropped boxes and one handler
        // sub-operation give three entries.
        if (deletedBoxes.Any())
        {
            List<SubOperationDetailedJSONResult> subOperationDetails = SerializeRemovedBoxType(deletedBoxes);
            subOperationDetails.AddRange(result.OperationOutputResult.SubOperation);
            result.Status = OperationExecutionStatus.Failure;
            result.StatusInfo = OperationStatusInfo.SuccessWithWarnings;
            result.OperationOutputResult = new OperationDetailedJSONResult
            {
                SubOperation = subOperationDetails
            };
        }

        documentBoxController.logout();
        return result;
    }

    /// <summary>
    /// Linear membership test of the box's Type; an empty list rejects every box.
    /// </summary>
    private bool IsSupported(Utility.DomainModel.DocumentBox.DocumentBox box, List<BoxType> supportedBoxTypes)
    {
        foreach (BoxType type in supportedBoxTypes)
        {
            if (type == box.Type)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Builds one warning entry per dropped box, with the box type's enum name as Name and the
    /// box's name as Value.
    /// </summary>
    private List<SubOperationDetailedJSONResult> SerializeRemovedBoxType(List<Utility.DomainModel.DocumentBox.DocumentBox> deletedBoxes)
    {
        return deletedBoxes.Select(x => new SubOperationDetailedJSONResult
        {
            Reason = OperationStatusInfo.SuccessWithWarnings,
            Type = SubOperationType.Warning,
            Result = OperationStatus.Warning,
            Name = Enum.GetName(typeof(BoxType), x.Type),
            Value = x.Name
        }).ToList();
    }

    /// <summary>
    /// Supported types are derived from the live device controller, the stored device capabilities
    /// and the stored max quota for the device.
    /// </summary>
    private List<Utility.DomainModel.DocumentBox.DocumentBox> RemoveNotSupportedBox(IDeviceController deviceController, string deviceId, ref SubmittingData data)
    {
        int maxQuotaSize = documentBoxDataAccess.GetMaxQuota(deviceId);
        DeviceCapability deviceCapability = IoC.Instance().Get<IDeviceDataAccess>().GetDeviceCapabilities(deviceId);
        List<BoxType> supportedTypes = DocumentBoxHelper.GetSupportedTypes(deviceController, deviceCapability, maxQuotaSize);
        List<Utility.DomainModel.DocumentBox.DocumentBox> deletedBoxes = new List<Utility.DomainModel.DocumentBox.DocumentBox>();
        List<Utility.DomainModel.DocumentBox.DocumentBox> added = data.AddedItems.ToList();
        // Walks backwards so RemoveAt does not shift entries not yet visited. With items A, B, C
        // and only B unsupported, B is removed at index 1 and A at index 0 is still checked.
        // Dropped boxes are therefore collected in reverse input order.
        for (int i = added.Count() - 1; i >= 0; i--)
        {
            if (!IsSupported(added[i], supportedTypes))
            {
                deletedBoxes.Add(added[i]);
                added.RemoveAt(i);
            }
        }

        // AddedItems is replaced by the filtered list even when nothing was removed.
        data.AddedItems = added;
        return deletedBoxes;
    }
}
