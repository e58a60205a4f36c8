/*
 * Applies a batch of cloud access connection changes submitted as JSON and reports one result
 * entry per processed item. Execute deserializes the payload into edited, deleted and added item
 * lists and runs them in that order through the matching Process methods. Each of those methods
 * converts an item with CloudAccessItemToCloudAccessObj and hands it to the cloud access
 * controller inherited from the base class. All three passes append to one shared list of
 * sub-operation results, and exceptions are caught per item so one failing item does not stop the
 * rest. Execute then derives the overall status from that list and reports progress at two points
 * along the way.
 */
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.AccessDevice.CloudAccessController.Exceptions;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.CloudAccess.Converters;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;

namespace App.CloudAccessSync
{
    /// <summary>
    /// Operation handler whose controllers and progress reporting come from OperationHandlerBase;
    /// the constructor passes every argument straight to it.
    /// </summary>
    internal class CloudAccessSubmitOperation : OperationHandlerBase
    {
        /// <summary>
        /// Shared by all instances and resolved from the IoC container only when Value is first
        /// read, which happens as the first instance initializes its localizer field.
        /// </summary>
        private static readonly Lazy<ILocalizer> _localizerLazyInstance = IoC.Instance().GetLazy<ILocalizer>();

        /// <summary>
        /// Resolved from the IoC container for each instance and used to log every caught exception
        /// before it is turned into a failed result entry.
        /// </summary>
        private readonly ILogger<CloudAccessSubmitOperation> _logger = OBROVIK.Utility.Ioc.IoC.Instance().Get<ILogger<CloudAccessSubmitOperation>>();
        protected ILanguageLocalizer localizer = _localizerLazyInstance.Value.Get(null); // <--- default language

        public CloudAccessSubmitOperation(string jsonContentString, DeviceAdaptorParams deviceAdaptorParams, ICloudAccessController cloudAccessController, IDeviceController deviceController, ICloudAccessDataAccess cloudAccessDataAccess, Action<OperationProgressState> updateProgress) : base(jsonContentString, deviceAdaptorParams, cloudAccessController, deviceController, cloudAccessDataAccess, updateProgress)
        {

        }

        /// <summary>
        /// The jsonContentString argument is the one parsed here; the one given to the constructor
        /// is only handed to the base class.
        /// </summary>
        public override OperationExecutionResult Execute(string jsonContentString)
        {
            ReportProgress(OperationProgressState.Zone_1);

            // EditedItems, DeletedItems and AddedItems may each be null or empty, in which case
            // that pass adds nothing to the results.
            var submittingData = JsonHelpers.CreateFromJsonString<SubmittingData>(jsonContentString);
            // Shared result list: every processed item appends exactly one entry, succeeded or
            // failed, in processing order.
            var subOperations = new List<SubOperationDetailedJSONResult>();

            // #1 Update cloudAccessConnection
            ProcessEdited(submittingData, subOperations);

            // #2 Remove cloudAccessConnection
            ProcessDeleted(submittingData, subOperations);

            // Progress moves to Zone_6 after edits and deletes have run and before the adds start.
            ReportProgress(OperationProgressState.Zone_6);

            // #3 Add cloudAccessConnection
            ProcessAdded(submittingData, subOperations);

            //General operation status
            var firstFailedOperation = subOperations.Where((o) => o.Result == OperationStatus.Failed)
                .FirstOrDefault();

            // Because edits run first, then deletes, then adds, the reported reason belongs to the
            // earliest failure in that order; for example, a failed delete followed by a failed
            // add reports the delete's reason.
            if (firstFailedOperation != null) //The error we use is from the very first failed operation
            {
                // Even on failure every entry, including the succeeded ones, is returned so the
                // caller sees per-item results.
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = firstFailedOperation.Reason,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        SubOperation = subOperations
                    }
                };
            }
            else //All operation successfully
            {
                // Also reached when the payload held no items at all, in which case the
                // sub-operation list is empty.
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Successful,
                    StatusInfo = OperationStatusInfo.Empty,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        SubOperation = subOperations
                    }
                };
            }
        }

        /// <summary>
        /// Add the CloudAccess connections
        /// </summary>
        /// <param name="submittingData"></param>
        /// <param name="subOperations"></param>
        protected void ProcessAdded(SubmittingData submittingData, List<SubOperationDetailedJSONResult> subOperations)
        {
            // A null or empty list returns before any controller call and leaves subOperations
            // unchanged.
            if (submittingData.AddedItems == null || submittingData.AddedItems.Count() < 1)
                return;
            ProcessAdded(submittingData.AddedItems, subOperations);
        }
        /// <summary>
        /// Add the CloudAccess connections
        /// </summary>
        /// <param name="AddedItems"></param>
        /// <param name="subOperations"></param>
        protected void ProcessAdded(IEnumerable<CloudAccessItem> AddedItems, List<SubOperationDetailedJSONResult> subOperations)
        {
            // Each item gets its own try block and controller call, so one rejected connection
            // does not prevent the following ones from being added.
            foreach (var cloudAccess in AddedItems)
            {
                try
                {
                    var cloudAccessObjList = new List<CloudAccessObj>();
                    CloudAccessObj cloudAccessObj = new CloudAccessObj();
                    // The converted copy has null or empty text fields normalized, as done in
                    // CloudAccessItemToCloudAccessObj.
                    cloudAccessObj = CloudAccessItemToCloudAccessObj(cloudAccess);

                    cloudAccessObjList.Add(cloudAccessObj);
                    if (cloudAccessObjList.Any())
                    {
                        // The controller takes a list, but it is called with one item at a time so
                        // each result entry maps to one connection.
                        this.cloudAccessController.AddCloudAccessConnection(cloudAccessObjList);
                    }
                    // The success entry is added only after the controller call returns without
                    // throwing.
                    subOperations.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = OperationStatusInfo.Empty,
                        Type = SubOperationType.Auth_Set_Printer_AddCloudAccess,
                        Result = OperationStatus.Succeeded,
                        Name = cloudAccess.CloudId > 0 ? cloudAccess.CloudId.ToString() : localizer.Localize("str_lbl_auto"),
                        Value = cloudAccess.CloudName
                    });
                }
                catch (CloudAccessControllerException ex)
                {
                    // Failed entries carry no Name or Value, only the reason, which here is the
                    // StatusInfo supplied by the controller exception.
                    _logger.LogError($"AddCloudAccess() exception occurs {ex}");
                    subOperations.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = ex.StatusInfo,
                        Type = SubOperationType.Auth_Set_Printer_AddCloudAccess,
                        Result = OperationStatus.Failed
                    });
                }
                catch (DeviceControllerException ex)
                {
                    _logger.LogError($"AddCloudAccess() exception occurs {ex}");

                    // The exception message is mapped to a status code. Messages that do not match
                    // a known code end up as UnknownError.
                    var errorCode = CloudAccessErrorCodeConverter.ParseToErrorCode(ex.Message);

                    subOperations.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = errorCode,
                        Type = SubOperationType.Auth_Set_Printer_AddCloudAccess,
                        Result = OperationStatus.Failed
                    });
                }
                catch (Exception ex)
                {
                    // Any other exception type is reported as Database_Connection_Issue, whatever
                    // its actual cause.
                    _logger.LogError($"AddCloudAccess() exception occurs {ex}");
                    subOperations.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = OperationStatusInfo.Database_Connection_Issue,
                        Type = SubOperationType.Auth_Set_Printer_AddCloudAccess,
                        Result = OperationStatus.Failed
                    });
                }
            }
        }

        /// <summary>
        /// Update the CloudAccess connections
        /// </summary>
        /// <param name="submittingData"></param>
        /// <param name="subOperations"></param>
        protected void ProcessEdited(SubmittingData submittingData, List<SubOperationDetailedJSONResult> subOperations)
        {
            // Same null-or-empty guard as ProcessAdded: nothing is called and no entry is added.
            if (submittingData.EditedItems == null || submittingData.EditedItems.Count() < 1)
                return;
            ProcessEdited(submittingData.EditedItems, subOperations);
        }
        /// <summary>
        /// Update the CloudAccess connections
        /// </summary>
        /// <param name="EditedItems"></param>
        /// <param name="subOperations"></param>
        protected void ProcessEdited(IEnumerable<CloudAccessItem> EditedItems, List<SubOperationDetailedJSONResult> subOperations)
        {
            // One variable is declared outside the loop and replaced by the converted item on each
            // iteration.
            CloudAccessObj cloudAccessObj = new CloudAccessObj();
            foreach (var cloudAccess in EditedItems)
            {
                try
                {
                    cloudAccessObj = CloudAccessItemToCloudAccessObj( cloudAccess);

                    // Updates pass a single object per call, while add and remove wrap the object
                    // in a one-item list.
                    this.cloudAccessController.UpdateCloudAccessConnection(cloudAccessObj);
                    // Unlike adds, the Name here is always the raw CloudId, even when it is zero.
                    subOperations.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = OperationStatusInfo.Empty,
                        Type = SubOperationType.Auth_Set_Printer_UpdateCloudAccess,
                        Result = OperationStatus.Succeeded,
                        Name = cloudAccess.CloudId.ToString(),
                        Value = cloudAccess.CloudName
                    });
                }
                catch (DeviceControllerException ex)
                {
                        _logger.LogError($"UpdateCloudAccess() exception occurs {ex}");
                    // The converter strips underscores, prefixes CloudAccess_ and matches an
                    // OperationStatusInfo name ignoring case; a message "Host_Busy" would be tried
                    // as CloudAccess_HostBusy and become UnknownError if no such name exists.
                    var errorCode = CloudAccessErrorCodeConverter.ParseToErrorCode(ex.Message);
                    subOperations.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = errorCode,
                        Type = SubOperationType.Auth_Set_Printer_UpdateCloudAccess,
                        Result = OperationStatus.Failed
                    });
                }
                catch (CloudAccessControllerException ex)
                {
                    _logger.LogError($"UpdateCloudAccess() exception occurs {ex}");
                    subOperations.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = ex.StatusInfo,
                        Type = SubOperationType.Auth_Set_Printer_UpdateCloudAccess,
                        Result = OperationStatus.Failed
                    });
                }
                catch (Exception ex)
                {
                        _logger.LogError($"UpdateCloudAccess() exception occurs {ex}");
                    subOperations.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = OperationStatusInfo.Database_Connection_Issue,
                        Type = SubOperationType.Auth_Set_Printer_UpdateCloudAccess,
                        Result = OperationStatus.Failed
                    });
                }
            }
        }

        /// <summary>
        /// Remove the CloudAccess connections
        /// </summary>
        /// <param name="submittingData"></param>
        /// <param name="subOperations"></param>
        protected void ProcessDeleted(SubmittingData submittingData, List<SubOperationDetailedJSONResult> subOperations)
        {
            // Same null-or-empty guard as the other passes.
            if (submittingData.DeletedItems == null || submittingData.DeletedItems.Count() < 1)
                return;
            ProcessDeleted(submittingData.DeletedItems, subOperations);
        }
        /// <summary>
        /// Remove the CloudAccess connections
        /// </summary>
        /// <param name="DeletedItems"></param>
        /// <param name="subOperations"></param>
        protected void ProcessDeleted(IEnumerable<CloudAccessItem> DeletedItems, List<SubOperationDetailedJSONResult> subOperations)
        {
            // Conversion happens before the try block, so only the controller call and the
            // recording of its result are guarded by the catches below.
            foreach (var cloudAccess in DeletedItems)
            {
                var cloudAccessObjList = new List<CloudAccessObj>();
                CloudAccessObj cloudAccessObj = new CloudAccessObj();
                cloudAccessObj = CloudAccessItemToCloudAccessObj(cloudAccess);

                cloudAccessObjList.Add(cloudAccessObj);
                if (cloudAccessObjList.Any())
                {
                    try
                    {
                        // Removal is requested one connection per call, giving one result entry
                        // per deleted item.
                        this.cloudAccessController.RemoveCloudAccessConnection(cloudAccessObjList);
                        subOperations.Add(new SubOperationDetailedJSONResult
                        {
                            Reason = OperationStatusInfo.Empty,
                            Type = SubOperationType.Auth_Set_Printer_DeleteCloudAccess,
                            Result = OperationStatus.Succeeded,
                            Name = cloudAccess.CloudId.ToString(),
                            Value = cloudAccess.CloudName
                        });
                    }
                    catch (CloudAccessControllerException ex)
                    {
                        _logger.LogError($"DeleteCloudAccess() exception occurs {ex}");
                        subOperations.Add(new SubOperationDetailedJSONResult
                        {
                            Reason = ex.StatusInfo,
                            Type = SubOperationType.Auth_Set_Printer_DeleteCloudAccess,
                            Result = OperationStatus.Failed
                        });
                    }
                    catch (DeviceControllerException ex)
                    {
                        _logger.LogError($"DeleteCloudAccess() exception occurs {ex}");

                        var errorCode = CloudAccessErrorCodeConverter.ParseToErrorCode(ex.Message);

                        subOperations.Add(new SubOperationDetailedJSONResult
                        {
                            Reason = errorCode,
                            Type = SubOperationType.Auth_Set_Printer_DeleteCloudAccess,
                            Result = OperationStatus.Failed
                        });
                    }
                    catch (Exception ex)
                    {
                        // Any other exception type is reported as Database_Connection_Issue,
                        // matching the add and update passes.
                        _logger.LogError($"DeleteCloudAccess() exception occurs {ex}");
                        subOperations.Add(new SubOperationDetailedJSONResult
                        {
                            Reason = OperationStatusInfo.Database_Connection_Issue,
                            Type = SubOperationType.Auth_Set_Printer_DeleteCloudAccess,
                            Result = OperationStatus.Failed
                        });
                    }
                }
            }

        }

        /// <summary>
        /// Builds the controller's object from a submitted item; a null item yields a default
        /// CloudAccessObj rather than throwing.
        /// </summary>
        private CloudAccessObj CloudAccessItemToCloudAccessObj(CloudAccessItem cloudAccessItem)
        {
            var cloudAccessObj = new CloudAccessObj();
            if (cloudAccessItem != null)
            {
                cloudAccessObj.CloudId = cloudAccessItem.CloudId;
                // Null or empty names become empty strings, so these text fields are not null
                // whenever the item itself is not null.
                cloudAccessObj.CloudName = !string.IsNullOrEmpty(cloudAccessItem.CloudName) ? cloudAccessItem.CloudName : "";
                cloudAccessObj.CloudPortNumber = cloudAccessItem.CloudPortNumber;
                cloudAccessObj.CloudHostName = !string.IsNullOrEmpty(cloudAccessItem.CloudHostName) ? cloudAccessItem.CloudHostName : "";
                // Relies on CloudName being assigned first: an item named "Main" with no sub name
                // gets "Main" as its sub name, and if both are empty the sub name is empty too.
                cloudAccessObj.CloudSubName = !string.IsNullOrEmpty(cloudAccessItem.CloudSubName) ? cloudAccessItem.CloudSubName : cloudAccessObj.CloudName;
            }
            return cloudAccessObj;
        }
    }
}
