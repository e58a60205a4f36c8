/*
 * Applies a requested set of cloud access connections to a device and records one sub-operation
 * result per item. Handle parses the JSON parameters into CloudAccessInfo. With
 * ChangeCurrentSettings it clears the device through Controller and queues every requested item
 * for adding. Otherwise it reads the device's current connections, sends requests whose CloudId
 * already exists to ModifyCloudAccess and queues the rest; when the device has no connections, it
 * queues all of them. AddCloudAccess then adds the queued items one at a time. The overall status
 * is Failed, with the first failure's reason, whenever any sub-operation failed.
 */
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.AccessDevice.CloudAccessController.Exceptions;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Worker.CloudAccess.Converters;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Communication.Helpers;

namespace VELRITIX.Worker.CloudAccess.Handlers
{
    internal class MergeCloudAccessTaskHandler : CloudAccessTaskHandler
    {
        protected IDeviceDataAccess _deviceDataAccess => _lazyDeviceDataAccess.Value;
        private readonly ILogger<MergeCloudAccessTaskHandler> _logger = IoC.Instance().Get<ILogger<MergeCloudAccessTaskHandler>>();
        private readonly Lazy<IDeviceDataAccess> _lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        /// <summary>
        /// Shared by every instance and resolved on first use; the field below reads it for each
        /// new handler, so the first construction triggers the container lookup.
        /// </summary>
        private static readonly Lazy<ILocalizer> localizer = IoC.Instance().GetLazy<ILocalizer>();
        protected ILanguageLocalizer localizerObj = localizer.Value.Get(null);

        public MergeCloudAccessTaskHandler(string deviceId, DeviceAdaptorParams device, ICloudAccessController controller, IDeviceController deviceController,
            ICloudAccessDataAccess dataAccess, Action<OperationProgressState> updateProgress)
            : base(deviceId, device, controller, deviceController, dataAccess, updateProgress)
        {}

        public override OperationExecutionResult Handle(string parameters)
        {
            // The device id is hashed in this log line, but the parameters are logged exactly as
            // received.
            Microsoft.Extensions.Logging.LoggerExtensions.LogDebug(_logger, "Adding items for device: " + LogProtector.Hash(DeviceId) + ". Items: " + parameters);
            
            CloudAccessInfo cloudAccessItems = JsonHelpers.CreateFromJsonString<CloudAccessInfo>(parameters);

            // A parse result of null stops the operation before any device call. The result
            // carries OutSideContentKPPError, skips retry settings and lets the target execution
            // chain continue.
            if (cloudAccessItems is null)
                return new OperationExecutionResult { Status = OperationExecutionStatus.Failed, OperationOutputResult = new OperationDetailedJSONResult() { AdditionalParams = new Dictionary<string, string> { { "Result", "Cloud access info is null for device: " + DeviceId } } }, StatusInfo = OperationStatusInfo.OutSideContentKPPError, IgnoreRetrySettings = true, ContinueTargetExecutionChain = true };

            // Just in case the request is sent without a merging options parameter.. Merging the old and the new will be the default option.
            if (cloudAccessItems.MergingOptions != MergingOptions.OnlyAddTelephoneNumbers && cloudAccessItems.MergingOptions != MergingOptions.ChangeCurrentSettings)
            {
                // After this point MergingOptions holds only one of the two recognised values, so
                // the branch below is either a full replace or a merge.
                cloudAccessItems.MergingOptions = MergingOptions.OnlyAddTelephoneNumbers;
            }

            // Errors from item-level device calls are recorded in subOperationList. Only errors
            // thrown outside those calls, such as from Clear or from reading the current settings,
            // reach the catch blocks here.
            try
            {
                List<SubOperationDetailedJSONResult> subOperationList = [];
                // A null CloudAccess collection makes ToList throw ArgumentNullException, which
                // ends up in the general catch as UnknownError.
                List<CloudAccessItem> inputCloudAccessList = cloudAccessItems.CloudAccess.ToList();
                List<CloudAccessItem> customCloudAccessList = [];

                // Reported before any device call, so a caller can see this state even when the
                // clear or read that follows fails.
                UpdateProgress(OperationProgressState.ConnectionEstablished);
                if (cloudAccessItems.MergingOptions == MergingOptions.ChangeCurrentSettings)
                {
                    // The device is cleared before anything is added. If Clear throws, nothing is
                    // added and the matching catch below builds the result.
                    Controller.Clear();
                    customCloudAccessList = inputCloudAccessList;
                }
                else
                {
                    // Reads the device's current connections through a separately built
                    // controller, then splits the request by CloudId. For example, with device ids
                    // 1 and 2 and requested ids 2 and 5, id 2 is modified immediately and id 5 is
                    // queued for adding.
                    List<CloudAccessItem> deviceSourceCloudAccessList = GetCloudAccessSettings(DeviceId);
                    if (deviceSourceCloudAccessList.Any())
                    {
                        foreach (var userInputCloudAccess in inputCloudAccessList)
                        {
                            //case when list of device is not empty and the cloud existed in the device
                            if (deviceSourceCloudAccessList.Any(item => item.CloudId == userInputCloudAccess.CloudId))
                            {
                                ModifyCloudAccess(userInputCloudAccess, subOperationList);
                            }
                            else
                            {
                                customCloudAccessList.Add(userInputCloudAccess);
                            }
                        }
                    }
                    else
                    {
                        // Case when the device cloud access list is empty - add from user input list
                        customCloudAccessList = inputCloudAccessList;
                    }
                }

                // Modifications in the merge branch are already done by this point; only additions
                // remain.
                UpdateProgress(OperationProgressState.CompletingOperation);
                // When every requested id already existed, no add is attempted and the result
                // holds only modify entries.
                if (customCloudAccessList.Any())
                {
                    AddCloudAccess(customCloudAccessList, subOperationList);

                }

                // The status follows any failed entry, and the reason comes from the first one in
                // insertion order. For example, the sequence Completed, Failed(X), Failed(Y) gives
                // Failed with reason X. An empty list, such as a request with no items, gives
                // Completed with Undefined.
                var numErrors = subOperationList.Where(i => i.Result == OperationStatus.Failed).ToList();
                OperationExecutionResult result = new()
                {
                    Status = numErrors.Any() ? OperationExecutionStatus.Failed : OperationExecutionStatus.Completed,
                    StatusInfo = numErrors.Any() ? numErrors[0].Reason : OperationStatusInfo.Undefined,
                    OperationOutputResult =
                        new OperationDetailedJSONResult()
                        {
                            SubOperation = subOperationList
                        }
                };

                return result;
            }
            catch (CloudAccessControllerException ex)
            {
                // The controller exception supplies its own StatusInfo. Unlike the null-parameters
                // case, this result does not set IgnoreRetrySettings.
                LoggerExtensions.LogError(_logger, $"Exception caught during getting cloud access info. Exception: {ex}");
                OperationExecutionResult result = new OperationExecutionResult { Status = OperationExecutionStatus.Failed, OperationOutputResult = new OperationDetailedJSONResult() { AdditionalParams = new Dictionary<string, string> { { "Result", "Adding was failed: " + DeviceId } } }, StatusInfo = ex.StatusInfo, ContinueTargetExecutionChain = true };
                return result;
            }
            catch (Exception ex)
            {
                // Any other exception is reported as UnknownError with the same result shape as
                // above.
                LoggerExtensions.LogError(_logger, $"Exception caught. Exception: {ex}");
                var result = new OperationExecutionResult { Status = OperationExecutionStatus.Failed, OperationOutputResult = new OperationDetailedJSONResult() { AdditionalParams = new Dictionary<string, string> { { "Result", "Adding was failed: " + DeviceId } } }, StatusInfo = OperationStatusInfo.UnknownError, ContinueTargetExecutionChain = true };
                return result;
            }

        }

        /// <summary>
        /// Each item is sent in its own single-element list, so a failure affects only that item's
        /// result. Errors are recorded in output and never rethrown, so later items are still
        /// attempted.
        /// </summary>
        protected void AddCloudAccess(List<CloudAccessItem> addedItems, List<SubOperationDetailedJSONResult> output)
        {
            foreach (var addItem in addedItems)
            {

                List<CloudAccessObj> cloudAccessObjListtToAdd = new();
                var cloudAccessObj = new CloudAccessObj();
                // A null request item maps to null, leaves the list empty and is skipped without
                // any result entry.
                cloudAccessObj = GetCloudAccessObj(addItem);
                if (cloudAccessObj is not null)
                {
                    cloudAccessObjListtToAdd.Add(cloudAccessObj);
                }

                if (cloudAccessObjListtToAdd.Any())
                {
                    try
                    {
                        Controller.AddCloudAccessConnection(cloudAccessObjListtToAdd);
                        // Name shows the CloudId when it is positive, otherwise the localized
                        // "str_lbl_auto" label. For example, CloudId 7 gives "7" and CloudId 0
                        // gives the label.
                        output.Add(new SubOperationDetailedJSONResult()
                        {
                            Reason = OperationStatusInfo.Undefined,
                            Type = SubOperationType.AddCloudAccessItem,
                            Result = OperationStatus.Completed,
                            Name = addItem.CloudId > 0 ? addItem.CloudId.ToString() : localizerObj.Localize("str_lbl_auto"),
                            Value = addItem.CloudName,
                        });
                    }
                    catch (DeviceControllerException ex)
                    {
                        LoggerExtensions.LogError(_logger, $"AddCloudAccess() exception occurs {ex}");
                        // The device controller's message text is turned into a status code, which
                        // becomes this item's failure reason.
                        OperationStatusInfo errorStatusInfo = CloudAccessErrorCodeConverter.ParseToErrorCode(ex.Message);
                        output.Add(new SubOperationDetailedJSONResult()
                        {
                            Reason = errorStatusInfo,
                            Type = SubOperationType.AddCloudAccessItem,
                            Result = OperationStatus.Failed,
                            Name = addItem.CloudId > 0 ? addItem.CloudId.ToString() : localizerObj.Localize("str_lbl_auto"),
                            Value = addItem.CloudName,
                        });
                    }
                    catch (Exception)
                    {
                        // Any other exception is recorded as UnknownError for the item, without a
                        // log entry.
                        output.Add(new SubOperationDetailedJSONResult()
                        {
                            Reason = OperationStatusInfo.UnknownError,
                            Type = SubOperationType.AddCloudAccessItem,
                            Result = OperationStatus.Failed,
                            Name = addItem.CloudId > 0 ? addItem.CloudId.ToString() : localizerObj.Localize("str_lbl_auto"),
                            Value = addItem.CloudName,
                        });
                    }

                }
            }
        }

        /// <summary>
        /// Updates one existing connection and appends one result entry of type AddCloudAccessItem.
        /// A success entry carries the CloudId and CloudName, but the failure entries below carry
        /// only a reason. A null item adds no entry.
        /// </summary>
        protected void ModifyCloudAccess(CloudAccessItem modifyItem, List<SubOperationDetailedJSONResult> output)
        {
            CloudAccessObj completeCloudAccess = GetCloudAccessObj(modifyItem);
            if (completeCloudAccess is not null)
            {
                try
                {
                    Controller.UpdateCloudAccessConnection(completeCloudAccess);
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.Undefined,
                        Type = SubOperationType.AddCloudAccessItem,
                        Result = OperationStatus.Completed,
                        Name = modifyItem.CloudId.ToString(),
                        Value = modifyItem.CloudName,
                    });
                }
                catch (CloudAccessControllerException ex)
                {
                    // The catch order matters: controller exceptions supply their own StatusInfo,
                    // device controller exceptions derive it from the message, and anything else
                    // becomes ModifyingCallNumberFailed.
                    LoggerExtensions.LogError(_logger, $"Exception caught. Exception: {ex}");
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = ex.StatusInfo,
                        Type = SubOperationType.AddCloudAccessItem,
                        Result = OperationStatus.Failed,
                    });
                }
                catch (DeviceControllerException ex)
                {
                    OperationStatusInfo errorStatusInfo = CloudAccessErrorCodeConverter.ParseToErrorCode(ex.Message);
                    LoggerExtensions.LogError(_logger, $"Exception caught. Exception: {ex}");
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = errorStatusInfo,
                        Type = SubOperationType.AddCloudAccessItem,
                        Result = OperationStatus.Failed,
                    });
                }
                catch (Exception ex)
                {
                    LoggerExtensions.LogError(_logger, $"Exception caught. Exception: {ex}");
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.ModifyingCallNumberFailed,
                        Type = SubOperationType.AddCloudAccessItem,
                        Result = OperationStatus.Failed,
                    });
                }
            }
        }

        /// <summary>
        /// Repeats the lookup used by the get handler with a freshly built controller. It returns
        /// an empty list when the device reports no connections, which makes Handle queue every
        /// requested item.
        /// </summary>
        protected List<CloudAccessItem> GetCloudAccessSettings(string deviceId)
        {
            var deviceAdaptorParamsProvider = new DeviceAdaptorParamsProvider();
            var deviceAdaptorParams = deviceAdaptorParamsProvider.GetAdaptorParams(deviceId);
            DeviceFilterInfo deviceFilterInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceId);
            var adaptorParamsFromParams = new AdaptorParams(deviceAdaptorParams);
            var deviceCloudAccessList = new List<CloudAccessItem>();
            var deviceCloudAccessConnections = new List<CloudAccessObj>();
            string[] loginInfo = { adaptorParamsFromParams.AdaptorLoginParams.UserAccessLogin, adaptorParamsFromParams.AdaptorLoginParams.UserAccessPassword };
            string modelName = deviceFilterInfo.ModelName;
            var cloudAccessController = CloudAccessController.GetController(adaptorParamsFromParams.AdaptorSnmpParams, modelName, loginInfo, adaptorParamsFromParams);
            deviceCloudAccessConnections = cloudAccessController.GetCloudAccessConnections();
            if (deviceCloudAccessConnections.Any())
            {
                deviceCloudAccessList = GetCloudAccess(deviceCloudAccessConnections);
            }

            return deviceCloudAccessList;
        }

        private CloudAccessObj GetCloudAccessObj(CloudAccessItem cloudAccessItem)
        {
            CloudAccessObj cloudAccessObj = null;
            if (cloudAccessItem is not null)
            {
                cloudAccessObj = new CloudAccessObj();
                cloudAccessObj.CloudId = cloudAccessItem.CloudId;
                cloudAccessObj.CloudName = cloudAccessItem.CloudName;
                cloudAccessObj.CloudPortNumber = cloudAccessItem.CloudPortNumber;
                cloudAccessObj.CloudHostName = cloudAccessItem.CloudHostName;
                // CloudSubName is filled from the item's own CloudSubName, or from CloudName when
                // the item has none.
                cloudAccessObj.CloudSubName = !string.IsNullOrEmpty(cloudAccessItem.CloudSubName) ? cloudAccessItem.CloudSubName : cloudAccessItem.CloudName;
            }
            return cloudAccessObj;
        }
        /// <summary>
        /// Null entries from the device are dropped here. For example, three connections with one
        /// null give two items, and only those two take part in CloudId matching.
        /// </summary>
        private List<CloudAccessItem> GetCloudAccess(List<CloudAccessObj> cloudAccessObj)
        {
            List<CloudAccessItem> outputList = new List<CloudAccessItem>();
            foreach (var sourceCloudAccess in cloudAccessObj)
            {
                CloudAccessItem item = GetCloudAccessItem(sourceCloudAccess);
                if (item is not null)
                {
                    outputList.Add(item);
                }
            }
            return outputList;
        }
        /// <summary>
        /// Returns null for a null connection, which GetCloudAccess then skips.
        /// </summary>
        private CloudAccessItem GetCloudAccessItem(CloudAccessObj cloudAccessObj)
        {
            CloudAccessItem cloudAccessItem = null;
            if (cloudAccessObj is not null)
            {
                cloudAccessItem = new CloudAccessItem();
                cloudAccessItem.CloudId = cloudAccessObj.CloudId;
                cloudAccessItem.CloudName = cloudAccessObj.CloudName;
                cloudAccessItem.CloudPortNumber = cloudAccessObj.CloudPortNumber;
                cloudAccessItem.CloudHostName = cloudAccessObj.CloudHostName;
                cloudAccessItem.CloudSubName = cloudAccessObj.CloudSubName;
            }

            return cloudAccessItem;
        }
    }
}
