/*
 * Applies one submitted batch of cloud access changes through the device's cloud access controller
 * and reports a result for each item. Handle parses the JSON parameters, then runs edits, then
 * deletions, then additions, and each step appends its item results to one shared list. Inside
 * each loop every item is mapped to a CloudAccessObj and sent to the controller, and exceptions
 * become failure entries, so one bad item does not stop the items after it. The overall result is
 * Failure, carrying the first failed entry's reason, when any entry failed, and Successfull
 * otherwise; both outcomes carry the full list.
 */
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.AccessDevice.CloudAccessController.Exceptions;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.CloudAccess.Converters;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.CloudAccess.Handlers
{
    /// <summary>
    /// Gets the controller, UpdateProgress and the constructor arguments from
    /// CloudAccessTaskHandler; this class only adds the submit logic.
    /// </summary>
    internal class SubmitCloudAccessTaskHandler : CloudAccessTaskHandler
    {
        /// <summary>
        /// Resolved from the IoC container each time a handler is constructed.
        /// </summary>
        private readonly ILogger<SubmitCloudAccessTaskHandler> _logger = IoC.Instance().Get<ILogger<SubmitCloudAccessTaskHandler>>();
        /// <summary>
        /// Reading Value resolves the static lazy localizer declared at the bottom of the class, at
        /// the latest when the first handler instance is built. It is used only for the label shown
        /// when an added item has no positive CloudId.
        /// </summary>
        protected ILanguageLocalizer localizerObj = localizer.Value.Get();
        /// <summary>
        /// Passes every argument straight to the base class without keeping its own copies.
        /// </summary>
        public SubmitCloudAccessTaskHandler(string deviceId, DeviceAdaptorParams device, 
            ICloudAccessController controller, IDeviceController deviceController, ICloudAccessDataAccess dataAccess, 
            Action<OperationProgressState> updateProgress)
            : base(deviceId, device, controller, deviceController, dataAccess, updateProgress)
        {
        }

        /// <summary>
        /// Reports 20% progress before the parameters are parsed and 60% before additions start.
        /// Updates run before deletes, and deletes before adds, so the result list keeps that
        /// order.
        /// </summary>
        public override OperationExecutionResult Handle(string parameters)
        {
            UpdateProgress(OperationProgressState.PROGRESS_20);
            // Parameters must be a JSON form of SubmittingData; any of its three item collections
            // may be null or empty.
            SubmittingData submittingData = JsonHelpers.CreateFromJsonString<SubmittingData>(parameters);
          
            // Shared by all three steps. A step with no items adds nothing, so an empty submission
            // produces an empty list and a successful result.
            List<SubOperationDetailedJSONResult> output = new List<SubOperationDetailedJSONResult>();

            UpdateCloudAccess(submittingData, output);
            DeleteCloudAccess(submittingData, output);

            UpdateProgress(OperationProgressState.PROGRESS_60);
            AddCloudAccess(submittingData, output);

            // try to find error first
            SubOperationDetailedJSONResult errorOperationResult = output.Where(op => op.Result == OperationStatus.failure).FirstOrDefault();
            // Only the first failure decides StatusInfo. For example, if an update fails with
            // reason A and a later add fails with reason B, StatusInfo is A, while both failures
            // stay in SubOperation.
            if (errorOperationResult != null)
            {
                OperationDetailedJSONResult operationResult = new OperationDetailedJSONResult();
                operationResult.SubOperation = output;
                OperationExecutionResult result = new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failure,
                    StatusInfo = errorOperationResult.Reason,
                    OperationOutputResult = operationResult
                };
                return result;
            }
            else
            {
                // Reached when every entry succeeded, or when there were no entries at all.
                OperationDetailedJSONResult operationResult = new OperationDetailedJSONResult();
                operationResult.SubOperation = output;
                OperationExecutionResult result = new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Successfull,
                    StatusInfo = OperationStatusInfo.None,
                    OperationOutputResult = operationResult
                };
                return result;
            }
        }

        /// <summary>
        /// Returns early when AddedItems is null or empty, leaving output unchanged.
        /// </summary>
        protected void AddCloudAccess(SubmittingData data, List<SubOperationDetailedJSONResult> output)
        {
            if (data.AddedItems == null || data.AddedItems.Count() < 1)
                return;

            AddCloudAccess(data.AddedItems, output);
        }

        /// <summary>
        /// Each item is handled separately and gets its own try block, so a failure is recorded for
        /// that item and the loop moves on to the next one.
        /// </summary>
        protected void AddCloudAccess(IEnumerable<CloudAccessItem> items, List<SubOperationDetailedJSONResult> output)
        {
            foreach (CloudAccessItem item in items)
            {
                try
                {
                        List<CloudAccessObj> cloudAccesss = new List<CloudAccessObj>();
                        CloudAccessObj cloudAccess = new CloudAccessObj();
                        cloudAccess = GetCloudAccessObj(item);
                        // The controller always receives a one-entry list holding only the current
                        // item, never the whole batch.
                        cloudAccesss.Add(cloudAccess);
                        if (cloudAccesss.Any())
                    {
                        Controller.AddCloudAccessConnection(cloudAccesss);
                    }
                    // Name is the CloudId when it is positive, otherwise the localized
                    // "str_lbl_auto" text. For example, CloudId 5 gives "5" and CloudId 0 gives
                    // the auto label. Failure entries carry no Name or Value.
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.None,
                        Type = SubOperationType.CloudAccessAdd,
                        Result = OperationStatus.successful,
                        Name = item.CloudId > 0 ? item.CloudId.ToString() : localizerObj.Localize("str_lbl_auto"),
                        Value = item.CloudName
                    });
                    
                    
                }
                catch (CloudAccessControllerException ex)
                {
                    // The controller's own exception already carries a status code, so that code
                    // is used as the reason without any conversion.
                    _logger.LogError($"AddCloudAccess() exception occurs {ex}");
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = ex.StatusInfo,
                        Type = SubOperationType.CloudAccessAdd,
                        Result = OperationStatus.failure
                    });
                }
                catch (DeviceControllerException dce)
                {
                    _logger.LogError($"AddCloudAccess() exception occurs {dce}");
                    // Device errors carry their meaning in the message text, which
                    // CloudAccessErrorCodeConverter turns into a status code.
                    OperationStatusInfo statusInfo = CloudAccessErrorCodeConverter.ParseToErrorCode(dce.Message);
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = statusInfo,
                        Type = SubOperationType.CloudAccessAdd,
                        Result = OperationStatus.failure
                    });
                }
                catch (Exception ex)
                {
                    // Any other exception is reported as AnUnexpectedError. This catch has to stay
                    // last so the more specific catches above it can still match.
                    _logger.LogError($"AddCloudAccess() exception occurs {ex}");
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.AnUnexpectedError,
                        Type = SubOperationType.CloudAccessAdd,
                        Result = OperationStatus.failure
                    });
                }
            }
        }

        /// <summary>
        /// Returns early when EditedItems is null or empty.
        /// </summary>
        protected void UpdateCloudAccess(SubmittingData data, List<SubOperationDetailedJSONResult> output)
        {
            if (data.EditedItems == null || data.EditedItems.Count() < 1)
                return;
            UpdateCloudAccess(data.EditedItems, output);
        }

        /// <summary>
        /// Sends each item to UpdateCloudAccessConnection as a single object, unlike add and
        /// delete, which wrap it in a list.
        /// </summary>
        protected void UpdateCloudAccess(IEnumerable<CloudAccessItem> items, List<SubOperationDetailedJSONResult> output)
        {
            // Reassigned for each item in the loop, so this initial instance is never sent.
            CloudAccessObj cloudAccess = new CloudAccessObj();

            foreach (CloudAccessItem item in items)
            {
                try
                {
                    cloudAccess = GetCloudAccessObj(item);
                    Controller.UpdateCloudAccessConnection(cloudAccess);
                    // Unlike add, Name is always the numeric CloudId, including 0.
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.None,
                        Type = SubOperationType.CloudAccessUpdate,
                        Result = OperationStatus.successful,
                        Name = item.CloudId.ToString(),
                        Value = item.CloudName
                    });
                }
                catch (DeviceControllerException dce)
                {
                    _logger.LogError($"UpdateCloudAccess() exception occurs {dce}");
                    // Uses the same message-to-code conversion as add and delete, so all three
                    // steps report device errors with the same codes.
                    OperationStatusInfo statusInfo = CloudAccessErrorCodeConverter.ParseToErrorCode(dce.Message);
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = statusInfo,
                        Type = SubOperationType.CloudAccessUpdate,
                        Result = OperationStatus.failure
                    });
                }
                catch (CloudAccessControllerException ex)
                {
                    _logger.LogError($"UpdateCloudAccess() exception occurs {ex}");
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = ex.StatusInfo,
                        Type = SubOperationType.CloudAccessUpdate,
                        Result = OperationStatus.failure
                    });
                }
                catch (Exception ex)
                {
                    _logger.LogError($"UpdateCloudAccess() exception occurs {ex}");
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.AnUnexpectedError,
                        Type = SubOperationType.CloudAccessUpdate,
                        Result = OperationStatus.failure
                    });
                }
            }
        }

        /// <summary>
        /// Returns early when DeletedItems is null or empty.
        /// </summary>
        protected void DeleteCloudAccess(SubmittingData data, List<SubOperationDetailedJSONResult> output)
        {
            if (data.DeletedItems == null || data.DeletedItems.Count() < 1)
                return;

            DeleteCloudAccess(data.DeletedItems, output);
        }

        /// <summary>
        /// Works like AddCloudAccess, sending each item as a one-entry list, but calls
        /// RemoveCloudAccessConnection instead.
        /// </summary>
        protected void DeleteCloudAccess(IEnumerable<CloudAccessItem> items, List<SubOperationDetailedJSONResult> output)
        {
            foreach (var item in items)
            {
                List<CloudAccessObj> cloudAccesss = new List<CloudAccessObj>();
                CloudAccessObj cloudAccess = new CloudAccessObj();
                // The mapping runs before the try block, so only the controller call and the
                // recording of its result are guarded.
                cloudAccess = GetCloudAccessObj(item);
                cloudAccesss.Add(cloudAccess);
                if (cloudAccesss.Any())
                {
                    {
                        try
                        {
                            Controller.RemoveCloudAccessConnection(cloudAccesss);
                            output.Add(new SubOperationDetailedJSONResult()
                            {
                                Reason = OperationStatusInfo.None,
                                Type = SubOperationType.CloudAccessDelete,
                                Result = OperationStatus.successful,
                                Name = item.CloudId.ToString(),
                                Value = item.CloudName
                            });
                        }
                        catch (CloudAccessControllerException ex)
                        {
                            _logger.LogError($"DeleteCloudAccess() exception occurs {ex}");
                            output.Add(new SubOperationDetailedJSONResult()
                            {
                                Reason = ex.StatusInfo,
                                Type = SubOperationType.CloudAccessDelete,
                                Result = OperationStatus.failure
                            });
                        }
                        catch (DeviceControllerException dce)
                        {
                            _logger.LogError($"DeleteCloudAccess() exception occurs {dce}");
                            OperationStatusInfo statusInfo = CloudAccessErrorCodeConverter.ParseToErrorCode(dce.Message);
                            output.Add(new SubOperationDetailedJSONResult()
                            {
                                Reason = statusInfo,
                                Type = SubOperationType.CloudAccessDelete,
                                Result = OperationStatus.failure
                            });
                        }
                        catch (Exception ex)
                        {
                            _logger.LogError($"DeleteCloudAccess() exception occurs {ex}");
                            output.Add(new SubOperationDetailedJSONResult()
                            {
                                Reason = OperationStatusInfo.AnUnexpectedError,
                                Type = SubOperationType.CloudAccessDelete,
                                Result = OperationStatus.failure
                            });
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies the item into a new CloudAccessObj. A null item gives a CloudAccessObj with
        /// default values and no fields copied.
        /// </summary>
        private CloudAccessObj GetCloudAccessObj(CloudAccessItem cloudAccessItem)
        {
            CloudAccessObj cloudAccess = new CloudAccessObj();
            if (cloudAccessItem != null)
            {
                cloudAccess.CloudId = cloudAccessItem.CloudId;
                // A null or empty name becomes "" so the controller never receives null text.
                cloudAccess.CloudName = !string.IsNullOrEmpty(cloudAccessItem.CloudName) ? cloudAccessItem.CloudName : "";
                cloudAccess.CloudPortNumber =  cloudAccessItem.CloudPortNumber;
                cloudAccess.CloudHostName = !string.IsNullOrEmpty(cloudAccessItem.CloudHostName) ? cloudAccessItem.CloudHostName : "";
                // Falls back to the name after it has been normalized, so CloudName assignment
                // must stay above this line. For example, CloudName "Main" with CloudSubName null
                // gives "Main", and both null give "".
                cloudAccess.CloudSubName = !string.IsNullOrEmpty(cloudAccessItem.CloudSubName) ? cloudAccessItem.CloudSubName : cloudAccess.CloudName;
            }
            return cloudAccess;
        }

        /// <summary>
        /// Shared by all instances and resolved from the container only on the first read of Value.
        /// </summary>
        private static readonly Lazy<ILocalizer> localizer = IoC.Instance().GetLazy<ILocalizer>();
    }
}
