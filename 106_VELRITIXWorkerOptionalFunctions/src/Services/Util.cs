/*
 * Builds the execution results the optional-functions worker reports for activate, deactivate and
 * list operations. A sub-operation type comes from the operation type or, for deactivation, from
 * the first activation entry for the target device. There, a supplied key or product id, or a
 * stored function needing no key, means EnableInstalledApps. GetExecutionOperationResult creates a
 * result with one sub-operation per entry, all sharing one status. AddSubOperation appends entries
 * later and turns a successful result into a failure at the first non-successful status. The
 * converters and the resource manager are static and shared by every call.
 */
namespace VELRITIX.Worker.OptionalFunctions.Services;

using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.Common.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using OBROVIK.Worker.Base.Models;
using Newtonsoft.Json;

public sealed class Util
{
    private static readonly OptionKitTypeToStringConverter OptionKitTypeToStringConverter = new ();

    private static readonly FunctionTypeToFunctionCodeConverter FunctionTypeCodeConverter = new ();

    /// <summary>
    /// Created on first use through its parameterless constructor and reached only through
    /// FunctionTypeToLocalizedStringConverter.
    /// </summary>
    private static readonly Lazy<FunctionNameToLocalizeStringConverter> FunctionNameToLocServiceConverter = new ();

    /// <summary>
    /// Resolved from the IoC container when the class is first initialised, so the container must
    /// be set up before Util is used.
    /// </summary>
    private static readonly IResourceManager ResourceManager = IoC.Instance().Get<IResourceManager>();

    public static FunctionNameToLocalizeStringConverter FunctionTypeToLocalizedStringConverter => FunctionNameToLocServiceConverter.Value;


    /// <summary>
    /// A non-blank key or product id gives EnableInstalledApps without any lookup. Otherwise the
    /// device's stored function of this type is read, and it gives EnableInstalledApps only if it
    /// exists and needs no key. A missing data access, a null dictionary or no entry for the device
    /// all give DisableInstalledApps.
    /// </summary>
    public static SubOperationType GetSubOperationTypeByLicenseKey(string deviceId, OptionalFunctionType Type, string keyOrProductId)
    {
        if (!string.IsNullOrWhiteSpace(keyOrProductId))
        {
            return SubOperationType.EnableInstalledApps;
        }

        Dictionary<string, OptionalFunction> functions = IoC.Instance().Get<IDeviceDataAccess>()?.GetOptionalFunctions([deviceId], Type);
        if (functions != null && functions.ContainsKey(deviceId) && !functions[deviceId].IsKeyRequiredForActivation)
        {
            return SubOperationType.EnableInstalledApps;
        }

        return SubOperationType.DisableInstalledApps;
    }

    /// <summary>
    /// Only the activate, deactivate and list operation types are accepted; any other type throws a
    /// bare Exception.
    /// </summary>
    public static SubOperationType GetSubOperationType(string deviceId, OperationDetails operationDetails)
    {
        SubOperationType subOperationType;
        switch (operationDetails.OperationType)
        {
            // ActivateOF and GetListOF are the names the service schedules and the controller runs.
            case OperationType.ActivateOptionalFunctions:
            case OperationType.ActivateOF:
                subOperationType = SubOperationType.ActivateOptionalFunctions;
                break;

            case OperationType.GetListOF:
                subOperationType = SubOperationType.OFGetListSubOperation;
                break;

            case OperationType.DeActivateOptionalFunctions:
                // Parameters must deserialize to a non-null JSON list of activation entries. Only
                // entries whose DeviceId equals the operation target are kept, while the later
                // lookup uses the deviceId argument.
                IEnumerable<ActivationInfo> functionActivation = JsonConvert.DeserializeObject<
                    List<ActivationInfo>>(operationDetails.Parameters).Where(a => operationDetails.Target.Equals(a.DeviceId));
                // This stays the answer when no entry matches the target.
                subOperationType = SubOperationType.EnableInstalledApps;

                // Only the first matching entry decides. For example, an entry with key "ABC"
                // returns EnableInstalledApps at once, while an entry without a key is checked
                // against the stored function.
                if (functionActivation != null && functionActivation.Any())
                {
                    ActivationInfo activationInfo = functionActivation.First();
                    return GetSubOperationTypeByLicenseKey(deviceId, activationInfo.Type, activationInfo.KeyOrProductId);
                }
                
                break;

            default:
                throw new Exception();
        }

        return subOperationType;
    }


    public static OperationExecutionResult GetExecutionOperationResult(SubOperationType subOperation, IList<ActivationInfo> activationInfoModel, OperationStatusInfo status,
        string? stringResult, bool ignoreRetrySettings = false)
    {
        // The common result already holds stringResult in AdditionalParams, under the
        // sub-operation type name. The list is attached before it is filled, so entries added in
        // the loop appear in the result.
        OperationExecutionResult result = CreateCommonResult(subOperation, status, stringResult, ignoreRetrySettings);
        List<SubOperationDetailedJSONResult> subOperations = new List<SubOperationDetailedJSONResult>();
        result.OperationOutputResult.SubOperation = subOperations;
        // Every entry gets the same overall status, so an empty activation list leaves an empty
        // sub-operation list rather than null.
        foreach (var activationInfo in activationInfoModel)
        {
            subOperations.Add(CreateSuboperation(activationInfo, status));
        }
        return result;
    }

    public static void AddSubOperation(OperationExecutionResult result, ActivationInfo info, OperationStatusInfo status, string? stringResult = null)
    {
        // Only a successful result is downgraded, and only once. A result that has already failed
        // keeps its first StatusInfo, and a successful status never turns a failure back into
        // success.
        if (result.Status == OperationExecutionStatus.Success && (status != OperationStatusInfo.Successfully))
        {
            result.Status = OperationExecutionStatus.Fail;
            result.StatusInfo = status;
        }

        List<SubOperationDetailedJSONResult> subOperations;
        if (result.OperationOutputResult.SubOperation == null)
        {
            subOperations = new List<SubOperationDetailedJSONResult>();
            result.OperationOutputResult.SubOperation = subOperations;
        }
        else
        {
            // SubOperation must be a List here, as both builders in this class create it.
            subOperations = result.OperationOutputResult.SubOperation as List<SubOperationDetailedJSONResult>;
        }
        if (stringResult != null)
        {
            SubOperationType subOperationType = GetSubOperationTypeByLicenseKey(info.DeviceId, info.Type, info.KeyOrProductId);
            // Replaces the whole AdditionalParams dictionary, which drops the entry set by
            // CreateCommonResult and by any earlier call. The key is the type derived from this
            // entry's license key, not the operation's sub-operation type.
            result.OperationOutputResult.AdditionalParams = new Dictionary<string, string> { { subOperationType.ToString(), stringResult } };
        }
        subOperations.Add(CreateSuboperation(info, status));
    }

    public static SubOperationDetailedJSONResult CreateSuboperation(ActivationInfo info, OperationStatusInfo status)
    {
        // Result is Successfully only for the Successfully status. Type repeats the license-key
        // rule, so building each entry may read device data. Value puts the function code into the
        // localized resource format string.
        return new SubOperationDetailedJSONResult
        {
            Result = status == OperationStatusInfo.Successfully ? OperationStatus.Successfully : OperationStatus.Fail,
            Reason = status,
            Type = GetSubOperationTypeByLicenseKey(info.DeviceId, info.Type, info.KeyOrProductId),
            Name = FunctionTypeToLocalizedStringConverter.GetValue(info.Type),
            Value = string.Format(ResourceManager.GetString(StringKey.DisableOptionalFunctions_Value),
                FunctionTypeCodeConverter.GetValue(info.Type))
        };
    }

    private static OperationExecutionResult CreateCommonResult(SubOperationType subOperation, OperationStatusInfo status,
        string? stringResult, bool ignoreRetrySettings)
    {
        // ContinueTargetExecutionChain is set to true whatever the status; Status is Success only
        // when status is Successfully.
        return new OperationExecutionResult
        {
            IgnoreRetrySettings = ignoreRetrySettings,
            ContinueTargetExecutionChain = true,
            Status = status == OperationStatusInfo.Successfully ? OperationExecutionStatus.Success : OperationExecutionStatus.Fail,
            StatusInfo = status,
            OperationOutputResult = new OperationDetailedJSONResult
            {
                AdditionalParams = new Dictionary<string, string>
                {
                    { subOperation.ToString(), stringResult }
                }
            }
        };
    }
}
