/*
 * Runs device user-management operations for a worker and returns one result for each requested
 * operation. ExecuteRequestedOperation treats the operation target as a device id. It stops early
 * if the device is deleted, builds the adaptor parameters and a device controller, and records the
 * device status it reads. If the device is not connected it refuses the work, except for user
 * validation. It then dispatches on the operation type to a private handler. Each handler talks to
 * the device through a user, network-group or authentication controller, saves what it reads
 * through the lazily resolved worker services, and turns controller exceptions into error results.
 * Handlers report Start and Half progress, and the dispatcher reports Finished after any handler
 * returns.
 */
using AuthenticationSettings;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Worker.DeviceUsersManagement.Services;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.Submit;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Helpers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;
using SecurityValue = VELRITIX.AccessDevice.NetworkGroupsController.Models.SecurityValue;

namespace VELRITIX.Worker.DeviceUsersManagement.Controllers;

/// <summary>
/// Self-referencing generic base: T must be the concrete derived controller, and the logger it
/// receives is typed to that class, so log entries carry the derived type's category.
/// </summary>
public abstract class DeviceUsersManagementWorkerController<T>(
    IRequestContainer requestContainer,
    ILogger<T> logger)
    : WorkerDependendController<T>(requestContainer, logger)
    where T : DeviceUsersManagementWorkerController<T>
{
    /// <summary>
    /// Resolved from the IoC container only on first access of the service property, so a derived
    /// controller that never runs user operations never builds this service.
    /// </summary>
    private readonly Lazy<IDeviceUsersManagementWorkerService> _service = IoC.Instance().GetLazy<IDeviceUsersManagementWorkerService>();
    private readonly Lazy<IDeviceSimpleLoginKeyWorkerService> _simpleKeyService = IoC.Instance().GetLazy<IDeviceSimpleLoginKeyWorkerService>();
    /// <summary>
    /// Exposed only through the private networkGroupService property, so derived classes reach
    /// network groups only through the handlers below.
    /// </summary>
    private readonly Lazy<INetworkGroupWorkerService> _networkGroupService = IoC.Instance().GetLazy<INetworkGroupWorkerService>();
    private readonly IDeviceDataAccess _deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();

    protected IDeviceUsersManagementWorkerService service => _service.Value;
    protected IDeviceSimpleLoginKeyWorkerService simpleKeyService => _simpleKeyService.Value;
    private INetworkGroupWorkerService networkGroupService => _networkGroupService.Value;

    /// <summary>
    /// The order of checks matters: the deleted check runs before any device contact, and the
    /// connection check runs before dispatch. A handler is therefore only reached for an existing
    /// device that answers, apart from DeviceSubmitUserValidation. The two early returns skip the
    /// Finished progress update sent at the end.
    /// </summary>
    protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        // Times the whole operation, including device calls; the elapsed seconds go into the
        // closing debug log.
        Stopwatch sw = new Stopwatch();
        sw.Start();
        // The target is a device id, so it is hashed through LogProtector before logging, and the
        // raw id never reaches the debug log here.
        logger.LogDebug("ExecuteRequestedOperation() OperationType={0}; Target={1}; TargetType={2}, StartTime={3}", operationDetails.OperationType,
            LogProtector.Hash(operationDetails.Target), operationDetails.TargetType, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

        string deviceId = operationDetails.Target;

        // A deleted device gets an error shaped for its operation type, built by the service,
        // rather than the fixed Not_Connected result used for an unreachable device below.
        if (service.IsDeviceDeleted(deviceId))
        {
            logger.LogWarning("ExtractGeneralDeviceProperties deviceId=<{0}>, device is not connected or is deleted", LogProtector.Hash(deviceId));
            return service.GetOperationTypeDependentErrorResult(operationDetails.OperationType, OperationStatusInfo.Not_Connected, null);
        }

        // The same adaptor parameters go to most handlers, so each can build its own user,
        // network-group or authentication controller for the same device.
        DeviceAdaptorParams deviceAdaptorParams = service.GetAddaptorsParams(deviceId);
        IDeviceController deviceController = DeviceController.GetController(deviceAdaptorParams);

        // The status is written back through the service on every call, before it is checked, so
        // stored status stays current even when the operation is then refused.
        DeviceStatus deviceStatus = deviceController.GetDeviceStatus();
        _service.Value.UpdateDeviceStatus(deviceId, deviceStatus);

        // For example, a NOT_CONNECTED device with GetPasswordPolicy returns Failure with
        // Not_Connected. With DeviceSubmitUserValidation it goes on to the import handler, which
        // never uses the device controller.
        if (deviceStatus == DeviceStatus.NOT_CONNECTED &&
            operationDetails.OperationType != OperationType.DeviceSubmitUserValidation)
        {
            logger.LogWarning("ExtractGeneralDeviceProperties ip=<{0}>, device is not connected", deviceAdaptorParams.IpAddress);
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failure,
                StatusInfo = OperationStatusInfo.Not_Connected
            };
        }

        OperationExecutionResult result = null;
        switch (operationDetails.OperationType)
        {
            case OperationType.SubmitDeviceUserManagementConfiguration:
                result = this.SubmitDeviceUserManagementConfiguration(deviceId, deviceAdaptorParams, deviceController, operationDetails.Parameters, operationProgressUpdateCallback);
                break;
            case OperationType.GetPasswordPolicy:
                result = this.ExtractAndSavePasswordPolicySettings(deviceController, deviceId, deviceAdaptorParams.IpAddress, operationProgressUpdateCallback);
                break;
            // Both group operation types share one path, and the device generation is worked out
            // from the model name only for the cases that need it.
            case OperationType.GetNetworkGroups:
            case OperationType.RefreshNetworkGroups:
                DeviceGeneration generation = deviceController.GetDeviceGeneration(deviceAdaptorParams.ModelName, logger);
                result = this.RefreshNetworkGroupList(deviceId, generation, deviceAdaptorParams, operationProgressUpdateCallback);
                break;
            case OperationType.GetAccountLockoutSettings:
                result = this.ExtractAndSaveAccountLockoutSettings(deviceController, deviceId, deviceAdaptorParams.IpAddress, operationProgressUpdateCallback);
                break;
            case OperationType.RefreshUserList:
                result = this.RefreshUserList(deviceAdaptorParams, deviceId, operationProgressUpdateCallback);
                break;
            case OperationType.GetDeviceUserList:
                result = this.RefreshSimpleKeys(deviceAdaptorParams, deviceId, operationProgressUpdateCallback);
                break;
            case OperationType.ExportUserConfiguration:
                result = this.ExportDeviceUsers(deviceAdaptorParams, deviceId, operationDetails.Parameters, operationProgressUpdateCallback);
                break;
            case OperationType.DeviceSubmitUserValidation:
                // The first argument passed on is the model name returned by GetModelName, not the
                // target id held in deviceId.
                result = this.ImportDeviceUsers(deviceAdaptorParams.GetModelName(), operationDetails.Parameters, operationProgressUpdateCallback);
                break;
            case OperationType.GetAuthenticationSettings:
                DeviceGeneration deviceGeneration = deviceController.GetDeviceGeneration(deviceAdaptorParams.ModelName, logger);
                // Only a readable value equal to "on", ignoring case, sets the flag; a read error,
                // or no value where the model has no such property, leaves it false.
                object adminUser = deviceController.GetProperty(60171);
                
                bool isDeviceNotManagedByAdminUser = false;
                if (!(adminUser is ErrorResult) &&
                    (adminUser as RequestResult)?.StringValue?.ToLower() == "on")
                {
                    isDeviceNotManagedByAdminUser = true;
                }

                result = this.RefreshGeneralAuthenticationSettings(deviceId, isDeviceNotManagedByAdminUser, deviceAdaptorParams, deviceGeneration, operationProgressUpdateCallback);
                break;
            default:
                // Any operation type without a case here gets the invalid-operation-type result
                // from TaskResultHelper. Finished progress is still reported afterwards.
                result = DefaultHandler(operationDetails, operationProgressUpdateCallback);
                break;
        }
       
        // Reached after every handler, including ones that already sent Finished themselves, so
        // the password-policy and account-lockout paths report Finished twice.
        this.UpdateOperationProgress(OperationProgressState.Finished, operationProgressUpdateCallback);
        logger.LogDebug($"ExecuteRequestedOperation device properties operation={operationDetails.OperationType}, returned={result} time={sw.Elapsed.TotalSeconds}");
        return result;
    }

    private OperationExecutionResult DefaultHandler(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        logger.LogDebug($"DefaultHandler() No matching operation type found for OperationType = {operationDetails.OperationType}, deviceId={LogProtector.Hash(operationDetails.Target)}");

        return TaskResultHelper.GetInvalidOperationType();
    }

    /// <summary>
    /// Sends Start, deserializes the parameters into ImportUsersParams and hands the import to the
    /// service. It then sends Half and returns the service's result unchanged.
    /// </summary>
    private OperationExecutionResult ImportDeviceUsers(string deviceId, string parameters, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        this.UpdateOperationProgress(OperationProgressState.Start, operationProgressUpdateCallback);

        // No handler in this method catches a deserialization failure, so malformed parameters
        // throw out of this method to its caller.
        ImportUsersParams importUsersParams = JsonConvert.DeserializeObject<ImportUsersParams>(parameters);
        var result = service.ImportDeviceUsers(deviceId, importUsersParams);

        this.UpdateOperationProgress(OperationProgressState.Half, operationProgressUpdateCallback);

        logger.LogDebug("ImportDeviceUsers({0}, operationProgressUpdateCallback) returned {1}.", deviceId, result);
        return result;
    }

    /// <summary>
    /// Follows the same pattern as the import handler: Start, deserialize into ExportUsersParams,
    /// service call, Half, then the service result. The adaptor parameters are accepted but not
    /// read.
    /// </summary>
    private OperationExecutionResult ExportDeviceUsers(DeviceAdaptorParams deviceAdaptorParams, string deviceId, string parameters, OperationProgressUpdateCallback operationProgressUpdateCallback)
    { 
        this.UpdateOperationProgress(OperationProgressState.Start, operationProgressUpdateCallback);

        ExportUsersParams exportUsersParams = JsonConvert.DeserializeObject<ExportUsersParams>(parameters);
        var result = service.ExportDeviceUsers(deviceId, exportUsersParams); 

        this.UpdateOperationProgress(OperationProgressState.Half, operationProgressUpdateCallback);

        logger.LogDebug("ExportDeviceUsers(deviceAdaptorParams, {0}, parameters, operationProgressUpdateCallback) returned {1}.", LogProtector.Hash(deviceId), result);
        return result;
    }

    /// <summary>
    /// Unlike import and export, a bad parameter string is caught here and reported as
    /// DEVICE_MODEL_MISMATCH, with the exception text carried in the error message.
    /// </summary>
    private OperationExecutionResult SubmitDeviceUserManagementConfiguration(string deviceId, DeviceAdaptorParams deviceAdaptorParams, IDeviceController deviceController, string parameters, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        SubmitModelParams submitModelParams = null;
        try
        {
            submitModelParams = JsonConvert.DeserializeObject<SubmitModelParams>(parameters);
        }
        catch (Exception ex)
        {
            var error = $"SubmitDeviceUserManagementConfiguration, deviceId=<{deviceId}>. Modeldeserialization issue - {ex}";
            logger.LogWarning(error);
            return service.GetOperationTypeDependentErrorResult(OperationType.SubmitDeviceUserManagementConfiguration, OperationStatusInfo.DEVICE_MODEL_MISMATCH, error);
        }

        // A new SubmitUserManagementService is built for each call from the submit model and
        // device handles. The merge preference from the same parameters steers its execution.
        var serviceSubmit = new SubmitUserManagementService(deviceId, submitModelParams.SubmitModel, deviceAdaptorParams, deviceController);
        // The lambda forwards every progress state the submit service raises to the worker
        // callback, so all progress reporting for a submit comes from that service.
        OperationExecutionResult result = serviceSubmit.ExecuteOperation(submitModelParams.MergePreference,
            value => { this.UpdateOperationProgress(value, operationProgressUpdateCallback); });
        return result;
    }

    /// <summary>
    /// Reads simple login keys through a simple-login user controller and stores them for the
    /// device. A model without simple-login support, or with no user model, skips the read and
    /// still returns Success.
    /// </summary>
    private OperationExecutionResult RefreshSimpleKeys(DeviceAdaptorParams deviceAdaptorParams, string deviceId, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        this.UpdateOperationProgress(OperationProgressState.Start, operationProgressUpdateCallback);

        IUserController userController = null;
        try
        {
            // Each failure to build the controller maps to its own result. A device still on its
            // default password keeps that specific status, other authentication failures become a
            // generic auth error, and other device controller errors become DEVICE_ERROR.
            userController = UserController.GetControllerForSimpleLogin(deviceAdaptorParams);
        }
        catch (DeviceControllerAuthenticationException e)
        {
            if (e.StatusInfo == OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_DEFAULT_PASSWORD)
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.RefreshSimpleKeys, e.StatusInfo);
            }

            return TaskResultHelper.CreateAuthError(SubOperationType.RefreshSimpleKeys);
        }
        catch (UserAuthenticationException e)
        {
            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshSimpleKeys, e.Error);
        }
        catch (UserControllerException e)
        {
            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshSimpleKeys, e.Error);
        }
        catch (DeviceControllerException)
        {
            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshSimpleKeys, OperationStatusInfo.DEVICE_ERROR);
        }

        // Covers a factory that returns null without throwing, reported as
        // INVALID_USER_CONTROLLER.
        if (userController == null)
        {
            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshSimpleKeys, OperationStatusInfo.INVALID_USER_CONTROLLER, "Cannot create user controller");
        }

        if (userController.GetUserModel() != null &&
            userController.GetUserModel().IsSimpleLoginsSupported())
        {
            try
            {
                // The keys are read first, and only after a successful read are they passed to
                // ReplaceDeviceSimpleKeys for this device. A failed read therefore leaves the
                // stored keys untouched.
                IEnumerable<SimpleLoginValue> list = _simpleKeyService.Value.GetSimpleKeys(userController);
                _simpleKeyService.Value.ReplaceDeviceSimpleKeys(deviceId, list);
            }
            catch (UserControllerException e)
            {
                // Errors thrown while reading the keys are reported under the RefreshUserList
                // sub-operation type, while errors from building the controller above use
                // RefreshSimpleKeys.
                return TaskResultHelper.GetErrorResult(SubOperationType.RefreshUserList, e.Error);
            }
        }

        // Half is sent on both paths, whether or not keys were read.
        this.UpdateOperationProgress(OperationProgressState.Half, operationProgressUpdateCallback);

        return new OperationExecutionResult
        {
            Status = OperationExecutionStatus.Success
        };
    }

    /// <summary>
    /// Reads the device's user list and saves it, then returns the user-model constraints as JSON
    /// in the result's additional parameters.
    /// </summary>
    private OperationExecutionResult RefreshUserList(DeviceAdaptorParams deviceAdaptorParams, string deviceId, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        this.UpdateOperationProgress(OperationProgressState.Start, operationProgressUpdateCallback);

        IUserController userController;
        try
        {
            // Unlike the simple-login factory, this one also takes the device id.
            userController = UserController.GetController(deviceAdaptorParams, deviceId);
        }
        catch (DeviceControllerAuthenticationException e)
        {
            if (e.StatusInfo == OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_DEFAULT_PASSWORD)
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.RefreshUserList, e.StatusInfo);
            }

            return TaskResultHelper.CreateAuthError(SubOperationType.RefreshUserList);
        }
        catch (UserAuthenticationException e)
        {
            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshUserList, e.Error);
        }
        catch (UserControllerException e)
        {
            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshUserList, e.Error);
        }
        catch (DeviceControllerException ex)
        {
            // The message is compared exactly, so only the text "WSD Connection error" yields
            // DEVICE_CONNECTION_ERROR. Any other message, or a different case, falls through to
            // DEVICE_ERROR.
            if (ex.Message == "WSD Connection error")
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.RefreshUserList, OperationStatusInfo.DEVICE_CONNECTION_ERROR);
            }

            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshUserList, OperationStatusInfo.DEVICE_ERROR);
        }

        if (userController == null)
        {
            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshUserList, OperationStatusInfo.INVALID_USER_CONTROLLER, "Cannot create user controller");
        }

        // Only UserControllerException is turned into a result here; any other exception from
        // reading or saving the list propagates to the caller.
        try
        {
            service.GetAndSaveUserList(userController, deviceId);
        }
        catch (UserControllerException e)
        {
            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshUserList, e.Error);
        }

        this.UpdateOperationProgress(OperationProgressState.Half, operationProgressUpdateCallback);
        // The constraints are fetched after the list is saved and serialized to a JSON string,
        // because AdditionalParams holds only string values.
        string resultModel = JsonHelpers.Serialize(service.GetDeviceUserModelConstrains(userController, deviceId));

        // The result carries one successful RefreshUserList sub-operation, and the constraints
        // JSON is keyed by that enum's name, "RefreshUserList".
        OperationExecutionResult result = new OperationExecutionResult
        {
            Status = OperationExecutionStatus.Success,
            OperationOutputResult = new OperationDetailedJSONResult
            {
                SubOperation = new[]
                {
                    new SubOperationDetailedJSONResult()
                    {
                        Type = SubOperationType.RefreshUserList,
                        Result = OperationStatus.Success,
                    }
                },
                AdditionalParams = new Dictionary<string, string>() { { SubOperationType.RefreshUserList.ToString(), resultModel } }
            }
        };
        return result;
    }

    /// <summary>
    /// Starts from a success result that the exception handlers replace. Progress inside the group
    /// read is raised by the network group service through the forwarding lambda.
    /// </summary>
    private OperationExecutionResult RefreshNetworkGroupList(string deviceId, DeviceGeneration deviceGeneration,
        DeviceAdaptorParams deviceAdaptorParams, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        OperationExecutionResult operationResult = new OperationExecutionResult
        {
            Status = OperationExecutionStatus.Success,
            StatusInfo = OperationStatusInfo.DEVICE_OPERATION_SUCCESS
        };

        // Sends the enum's zero value, not one of the named states used by the other handlers.
        this.UpdateOperationProgress(default(OperationProgressState), operationProgressUpdateCallback);
        try
        {
            // The groups are saved only after the whole list has been read, so a read that throws
            // leaves the stored groups as they were.
            IPACController PACController = NetworkGroupWorkerService.CreateNetworkGroupController(deviceAdaptorParams, deviceGeneration);
            IEnumerable<NetworkGroup> list = networkGroupService.GetNetworkGroups(PACController, value => { this.UpdateOperationProgress(value, operationProgressUpdateCallback); });
            networkGroupService.SaveGroups(deviceId, list);
        }
        catch (PACAuthenticationException e)
        {
            logger.LogError("RefreshNetworkGroupList.PACAuthenticationException(). e - {0}", e);
            operationResult = TaskResultHelper.CreateAuthError(SubOperationType.RefreshNetworkGroups);
        }
        catch (PACControllerException ex)
        {
            logger.LogError("RefreshNetworkGroupList.PACControllerException(). ex - {0}", ex);
            // The controller's numeric error code is translated through the shared
            // NetworkGroupErrorStatusMap singleton into an operation status, instead of a fixed
            // DEVICE_ERROR.
            OperationStatusInfo operationStatusInfo = NetworkGroupErrorStatusMap.GetInstance().GetOperationStatus(ex.ErrorCode);
            operationResult = TaskResultHelper.GetErrorResult(SubOperationType.RefreshNetworkGroups, operationStatusInfo);
        }
        catch (DeviceControllerException)
        {
            // Returns directly without logging, unlike the two PAC exception handlers, which log
            // before assigning the result.
            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshNetworkGroups, OperationStatusInfo.DEVICE_ERROR);
        }

        return operationResult;
    }

    /// <summary>
    /// Reads the password policy through PasswordPolicyExtractor, then saves it. The boolean from
    /// the save alone decides Success or Failure, with no status info set.
    /// </summary>
    private OperationExecutionResult ExtractAndSavePasswordPolicySettings(IDeviceController deviceController, string deviceId, string ipAddress, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        this.UpdateOperationProgress(OperationProgressState.Start, operationProgressUpdateCallback);
        // Extraction talks to the device, so Half is only reported once the device read has
        // returned.
        var extractedPasswordPolicy = new PasswordPolicyExtractor(deviceController, ipAddress).ExtractProperties();

        this.UpdateOperationProgress(OperationProgressState.Half, operationProgressUpdateCallback);
        bool operationResult = service.InsertOrUpdatePasswordPolicy(deviceId, extractedPasswordPolicy);
        this.UpdateOperationProgress(OperationProgressState.Finished, operationProgressUpdateCallback);

        return new OperationExecutionResult { 
            Status = operationResult ? OperationExecutionStatus.Success : OperationExecutionStatus.Failure
        };
    }

    /// <summary>
    /// Follows the same flow as the password-policy handler, with AccountLockoutExtractor and
    /// InsertOrUpdateAccountLockout. Here too the save result alone sets the status.
    /// </summary>
    private OperationExecutionResult ExtractAndSaveAccountLockoutSettings(IDeviceController deviceController, string deviceId, string ipAddress, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        this.UpdateOperationProgress(OperationProgressState.Start, operationProgressUpdateCallback);
        var extractedAccountLockoutSettings = new AccountLockoutExtractor(deviceController, ipAddress).ExtractProperties();

        this.UpdateOperationProgress(OperationProgressState.Half, operationProgressUpdateCallback);
        bool operationResult = service.InsertOrUpdateAccountLockout(deviceId, extractedAccountLockoutSettings);
        this.UpdateOperationProgress(OperationProgressState.Finished, operationProgressUpdateCallback);

        return new OperationExecutionResult
        {
            Status = operationResult ? OperationExecutionStatus.Success : OperationExecutionStatus.Failure
        };
    }

    /// <summary>
    /// Builds the device's authentication settings from several sources and saves them. The
    /// security values come from the authentication settings controller, group authorization from a
    /// PAC controller on supported models, the available password types from the model, and the
    /// admin flag from the caller.
    /// </summary>
    private OperationExecutionResult RefreshGeneralAuthenticationSettings(string deviceId, bool isDeviceNotManageByAdmin, DeviceAdaptorParams deviceAdaptorParams
        , DeviceGeneration deviceGeneration, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        // The result is marked successful up front, and the catch blocks below replace it with an
        // error.
        OperationExecutionResult result = new OperationExecutionResult();
        result.Success();
        try
        {
            IAuthenticationSettingsController authenticationSettingsController = NetworkGroupWorkerService.GetAuthenticationSettingsController(deviceAdaptorParams);
            SecurityValue securityValue = authenticationSettingsController.GetSettingsValue();
            // Only for models that SnmpPACController accepts is GroupAuthorization overwritten
            // with the value read from a PAC controller. For other models it keeps what
            // GetSettingsValue returned.
            if (SnmpPACController.CheckSupportedModel(deviceAdaptorParams.GetModelName()) == true)
            {
                IPACController pacController = NetworkGroupWorkerService.CreateNetworkGroupController(deviceAdaptorParams, deviceGeneration);
                securityValue.GroupAuthorization = pacController.GetGroupAuthorizationOnOff();
            }
            var securityModel = authenticationSettingsController.GetModel();
            var settingsConverter = new AuthenticationSettingsConverter();
            // The password types offered depend on both the model name and whether the device's
            // security model allows PIN login.
            var availablePWTypes = PasswordTypesUtil.GetAvailablePasswordTypes(deviceAdaptorParams.GetModelName(), securityModel.AllowPinLogin);
            DeviceAuthenticationSettings settings = settingsConverter.Convert(securityValue, availablePWTypes);
            // Set after conversion, so the converter's output never decides this flag; it comes
            // only from the property read in ExecuteRequestedOperation.
            settings.IsDeviceNotManageByAdmin = isDeviceNotManageByAdmin;
            networkGroupService.SaveAuthenticationSettings(deviceId, settings);
        }
        catch (PACAuthenticationException e)
        {
            logger.LogError("RefreshGeneralAuthenticationSettings.PACAuthenticationException(). e - {0}", e);
            // Authentication-settings failures are reported under the RefreshNetworkGroups
            // sub-operation type, the same as the group refresh handler.
            result = TaskResultHelper.CreateAuthError(SubOperationType.RefreshNetworkGroups);
        }
        catch (PACControllerException ex)
        {
            logger.LogError("RefreshGeneralAuthenticationSettings.PACControllerException(). ex - {0}", ex);
            OperationStatusInfo operationStatusInfo = NetworkGroupErrorStatusMap.GetInstance().GetOperationStatus(ex.ErrorCode);
            result = TaskResultHelper.GetErrorResult(SubOperationType.RefreshNetworkGroups, operationStatusInfo);
        }
        catch (DeviceControllerException)
        {
            return TaskResultHelper.GetErrorResult(SubOperationType.RefreshNetworkGroups, OperationStatusInfo.DEVICE_ERROR);
        }

        return result;
    }

    /// <summary>
    /// Each call wraps the state in a new OperationProgressDetails with only Progress set. The
    /// callback is invoked directly, so every caller must pass a non-null callback.
    /// </summary>
    private void UpdateOperationProgress(OperationProgressState progressState, OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        operationProgressUpdateCallback(new OperationProgressDetails()
        {
            Progress = progressState,
        });
    }
}
