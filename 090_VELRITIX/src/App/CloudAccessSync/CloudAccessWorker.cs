/*
 * Applies a JSON list of cloud access connections to one device target and reports one result
 * entry per connection. Execute parses the payload and picks a merge mode. Replace clears the
 * device's connections and then adds every item. Append reads the device's current connections and
 * updates the items whose CloudId is already present, then adds the rest. Add and update each
 * record a SubOperationDetailedJSONResult in a shared list, and Execute folds that list into one
 * overall status. GetCloudAccessObj and GetCloudAccessItem map fields between the payload model
 * and the controller model in each direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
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

namespace App.CloudAccessSync
{
    /// <summary>
    /// Cloud access worker.
    /// </summary>
    internal class CloudAccessWorker : OperationHandlerBase
    {
        #region Private fields

        /// <summary>
        /// Logger.
        /// </summary>
        private readonly ILogger<CloudAccessWorker> _logger = IoC.Instance().Get<ILogger<CloudAccessWorker>>();

        /// <summary>
        /// Device data access.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();

        /// <summary>
        /// Localizer
        /// </summary>
        private static readonly Lazy<ILocalizer> _localizer = IoC.Instance().GetLazy<ILocalizer>();

        /// <summary>
        /// Language localizer.
        /// </summary>
        protected ILanguageLocalizer localizer = _localizer.Value.Get();

        #endregion

        #region Property

        /// <summary>
        /// Device data access.
        /// </summary>
        protected IDeviceDataAccess GetDeviceDataAccess() => _deviceDataAccess.Value;

        #endregion

        /// <summary>
        /// Cloud access worker.
        /// </summary>
        /// <param name="operationId">Operation identifier.</param>
        /// <param name="deviceAdaptorParams">Device adaptor parameters.</param>
        /// <param name="cloudAccessController">Cloud access controller.</param>
        /// <param name="deviceController">Device controller.</param>
        /// <param name="cloudAccessDataAccess">Cloud access data access.</param>
        /// <param name="progressStateFunc">Operation progress state func.</param>
        public CloudAccessWorker(string operationId, DeviceAdaptorParams deviceAdaptorParams, ICloudAccessController cloudAccessController, IDeviceController deviceController, ICloudAccessDataAccess cloudAccessDataAccess, Action<OperationProgressState> progressStateFunc) : base(operationId, deviceAdaptorParams, cloudAccessController, deviceController, cloudAccessDataAccess, progressStateFunc)
        {
        }

        #region Overriden methods

        /// <inheritdoc/>
        public override OperationExecutionResult Execute(string rawData)
        {
            // The target is hashed before logging, but the raw payload is logged in full at debug
            // level.
            _logger.LogDebug("Adding items for device: " + LogProtector.Hash(target) + ". Items: " + rawData);
            var cloudAccessInfo = JsonHelpers.CreateFromJsonString<CloudAccessInfo>(rawData);
            // A payload that does not parse into CloudAccessInfo is reported as a corrupted item.
            // Retry settings are ignored, since the same data would fail again, and the target's
            // execution chain still continues.
            if (cloudAccessInfo == null)
            {
                return new()
                {
                    Status = OperationExecutionStatus.Failed,
                    OperationOutputResult = new()
                    { AdditionalParams = new() { { "Result", "Cloud access info is null for device: " + target } } },
                    StatusInfo = OperationStatusInfo.ItemObjectCorrupted,
                    IgnoreRetrySettings = true,
                    ContinueTargetExecutionChain = true
                };
            }

            // Any merge option other than Append or Replace is treated as Append, so the code
            // below only has to handle those two branches.
            if (cloudAccessInfo.MergingOptions != MergingOptions.Append && cloudAccessInfo.MergingOptions != MergingOptions.Replace)
            {
                cloudAccessInfo.MergingOptions = MergingOptions.Append;
            }

            // Only exceptions that escape the per-item handlers land in the catches below. These
            // come from the list copy, the Clear call or reading the device's current connections,
            // because add and update catch their own controller errors.
            try
            {
                // Shared by the update and add helpers. Each call appends one entry per processed
                // item, so the final status can be derived from this list alone.
                var suboperations = new List<SubOperationDetailedJSONResult>();
                // Copies the incoming connections into a list. If the payload carries no
                // CloudAccess collection, ToList throws ArgumentNullException and the general
                // catch reports Unknown.
                var cloudAccessItems = cloudAccessInfo.CloudAccess.ToList();
                var cloudAccessItemsToAdd = new List<CloudAccessItem>();
                // The numbers 20 and 60 are cast directly to OperationProgressState and mark the
                // steps before and after merging.
                ReportProgress((OperationProgressState)20);

                // Replace removes every existing connection on the device first. If Clear throws,
                // nothing has been added yet and the whole operation fails through the catch
                // blocks.
                if (cloudAccessInfo.MergingOptions == MergingOptions.Replace)
                {
                    cloudAccessController.Clear();
                    cloudAccessItemsToAdd = cloudAccessItems;
                }
                else
                {
                    // Append needs the device's current state so it can tell updates apart from
                    // additions. The read goes through LoadCloudAccessItems using the target
                    // identifier.
                    var items = LoadCloudAccessItems(target);
                    if (items.Any())
                    {
                        foreach (var cloudAccessItem in cloudAccessItems)
                        {
                            // An item matches on CloudId alone. For example, if the device holds
                            // ids 1 and 2 and the payload holds 2 and 3, then 2 is updated, 3 is
                            // added, and 1 is left untouched.
                            if (items.Any(x => x.CloudId == cloudAccessItem.CloudId))
                            {
                                UpdateCloudAccessConnection(cloudAccessItem, suboperations);
                            }
                            else
                            {
                                cloudAccessItemsToAdd.Add(cloudAccessItem);
                            }
                        }
                    }
                    else
                    {
                        // If the device reports no connections, every incoming item counts as new
                        // and no update is attempted.
                        cloudAccessItemsToAdd = cloudAccessItems;
                    }
                }

                ReportProgress((OperationProgressState)60);
                // Additions run after all updates. In Append mode this means existing ids are
                // rewritten before any new connection is created.
                if (cloudAccessItemsToAdd.Any())
                {
                    AddCloudAccessConnections(cloudAccessItemsToAdd, suboperations);
                }

                // Despite its name this is the list of failed entries, not a count. The first
                // failure's Reason becomes the overall StatusInfo. For example, one success
                // followed by two failures gives Failed with the first failure's reason.
                var suboperationsFailedCount = suboperations.Where(x => x.Result == OperationStatus.Failed).ToList();
                return new()
                {
                    Status = suboperationsFailedCount.Any() ? OperationExecutionStatus.Failed : OperationExecutionStatus.Succeed,
                    StatusInfo = suboperationsFailedCount.Any() ? suboperationsFailedCount[0].Reason : OperationStatusInfo.NoInformationAvailable,
                    OperationOutputResult = new() { SubOperation = suboperations }
                };
            }
            catch (CloudAccessControllerException cloudException)
            {
                // A controller exception carries its own StatusInfo, which is passed through
                // unchanged as the operation's status detail.
                _logger.LogError($"Exception caught during getting cloud access info. Exception: {cloudException}");
                return new()
                {
                    Status = OperationExecutionStatus.Failed,
                    OperationOutputResult = new()
                    { AdditionalParams = new() { { "Result", "Adding was failed: " + target } } },
                    StatusInfo = cloudException.StatusInfo,
                    ContinueTargetExecutionChain = true
                };
            }
            catch (Exception ex)
            {
                // Any other exception is reported as Unknown. Unlike the null-payload case, retry
                // settings are not ignored here.
                _logger.LogError($"Exception caught. Exception: {ex}");
                return new()
                {
                    Status = OperationExecutionStatus.Failed,
                    OperationOutputResult = new()
                    { AdditionalParams = new() { { "Result", "Adding was failed: " + target } } },
                    StatusInfo = OperationStatusInfo.Unknown,
                    ContinueTargetExecutionChain = true
                };
            }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Adds the cloud access items.
        /// </summary>
        /// <param name="itemsToAdd">Items to add.</param>
        /// <param name="suboperations">suboperations</param>
        protected void AddCloudAccessConnections(List<CloudAccessItem> itemsToAdd, List<SubOperationDetailedJSONResult> suboperations)
        {
            // Each item is sent to the controller on its own, so a failure on one item is recorded
            // and the loop goes on with the next.
            foreach (var itemToAdd in itemsToAdd)
            {
                var cloudAccessObjs = new List<CloudAccessObj>();
                var cloudAccessClient = new CloudAccessObj();
                // GetCloudAccessObj returns null only for a null item. The object created on the
                // line above is replaced here.
                cloudAccessClient = GetCloudAccessObj(itemToAdd);
                if (cloudAccessClient != null)
                    cloudAccessObjs.Add(cloudAccessClient);

                // A null item produces no controller call and no suboperation entry, so it does
                // not appear in the result at all.
                if (cloudAccessObjs.Any())
                {
                    try
                    {
                        cloudAccessController.AddCloudAccessConnection(cloudAccessObjs);
                        // The entry is named by CloudId when it is positive. For example, CloudId
                        // 0 is shown with the localized "str_lbl_auto" label instead of "0".
                        suboperations.Add(new()
                        {
                            Reason = OperationStatusInfo.NoInformationAvailable,
                            Type = SubOperationType.CloudAccess,
                            Result = OperationStatus.Success,
                            Name = itemToAdd.CloudId > 0 ? itemToAdd.CloudId.ToString() : localizer.Localize("str_lbl_auto"),
                            Value = itemToAdd.CloudName
                        });
                    }
                    catch (DeviceControllerException dex)
                    {
                        _logger.LogError($"AddCloudAccess() exception occurs {dex}");
                        // The device exception's message text is turned into an
                        // OperationStatusInfo code by CloudAccessErrorCodeConverter. That code
                        // becomes this entry's Reason and can become the overall StatusInfo.
                        var errorCode = CloudAccessErrorCodeConverter.ParseToErrorCode(dex.Message);
                        suboperations.Add(new()
                        {
                            Reason = errorCode,
                            Type = SubOperationType.CloudAccess,
                            Result = OperationStatus.Failed,
                            Name = itemToAdd.CloudId > 0 ? itemToAdd.CloudId.ToString() : localizer.Localize("str_lbl_auto"),
                            Value = itemToAdd.CloudName
                        });
                    }
                    catch (Exception)
                    {
                        // Any other failure is recorded as Unknown without logging, so the loop
                        // can continue with the remaining items.
                        suboperations.Add(new()
                        {
                            Reason = OperationStatusInfo.Unknown,
                            Type = SubOperationType.CloudAccess,
                            Result = OperationStatus.Failed,
                            Name = itemToAdd.CloudId > 0 ? itemToAdd.CloudId.ToString() : localizer.Localize("str_lbl_auto"),
                            Value = itemToAdd.CloudName
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Updates cloud access item.
        /// </summary>
        /// <param name="itemToUpdate">Item to update.</param>
        /// <param name="suboperations">suboperations</param>
        protected void UpdateCloudAccessConnection(CloudAccessItem itemToUpdate, List<SubOperationDetailedJSONResult> suboperations)
        {
            // Only a null item yields a null object here, and then no entry is recorded for it.
            var cloudAccessObj = GetCloudAccessObj(itemToUpdate);
            if (cloudAccessObj != null)
            {
                try
                {
                    cloudAccessController.UpdateCloudAccessConnection(cloudAccessObj);
                    // Unlike the add path, Name is always the raw CloudId, with no automatic label
                    // for values of zero or less.
                    suboperations.Add(new()
                    {
                        Reason = OperationStatusInfo.NoInformationAvailable,
                        Type = SubOperationType.CloudAccess,
                        Result = OperationStatus.Success,
                        Name = itemToUpdate.CloudId.ToString(),
                        Value = itemToUpdate.CloudName
                    });
                }
                catch (CloudAccessControllerException cloudException)
                {
                    _logger.LogError($"Exception caught. Exception: {cloudException}");
                    // Failed update entries carry only Reason, Type and Result. Name and Value
                    // stay unset, so the failing item is identified only in the log.
                    suboperations.Add(new()
                    {
                        Reason = cloudException.StatusInfo,
                        Type = SubOperationType.CloudAccess,
                        Result = OperationStatus.Failed
                    });
                }
                catch (DeviceControllerException dex)
                {
                    // The same message-to-code conversion as the add path is used, so adds and
                    // updates report device errors consistently.
                    var errorCode = CloudAccessErrorCodeConverter.ParseToErrorCode(dex.Message);
                    _logger.LogError($"Exception caught. Exception: {dex}");
                    suboperations.Add(new()
                    {
                        Reason = errorCode,
                        Type = SubOperationType.CloudAccess,
                        Result = OperationStatus.Failed
                    });
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Exception caught. Exception: {ex}");
                    // An unexpected update failure is reported as CommandProfileSaveError, not
                    // Unknown as in the add path.
                    suboperations.Add(new()
                    {
                        Reason = OperationStatusInfo.CommandProfileSaveError,
                        Type = SubOperationType.CloudAccess,
                        Result = OperationStatus.Failed
                    });
                }
            }
        }

        /// <summary>
        /// Gets cloud access from device controller.
        /// </summary>
        /// <param name="deviceId">Device identifier.</param>
        /// <returns>List of cloud access items.</returns>
        protected List<CloudAccessItem> LoadCloudAccessItems(string deviceId)
        {
            // The device is read through a controller built here from the device's own adaptor
            // parameters and model. The injected cloudAccessController that add and update use is
            // not involved.
            var deviceAdaptorParams = new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId);
            // The device's model name selects which controller implementation GetController
            // returns.
            DeviceFilterInfo deviceFilterInfo = GetDeviceDataAccess().GetDeviceFilterInfo(deviceId);
            var adaptorParams = new AdaptorParams(deviceAdaptorParams);
            var cloudAccessClient = new List<CloudAccessItem>();
            var cloudAccessObjs = new List<CloudAccessObj>();
            // The login and password from the adaptor's login parameters are passed as a
            // two-element array, login first.
            var securityInfo = new string[]
            {
                adaptorParams.AdaptorLoginParams.UserAccessLogin,
                adaptorParams.AdaptorLoginParams.UserAccessPassword
            };
            string modelName = deviceFilterInfo.ModelName;
            cloudAccessObjs = CloudAccessController.GetController(adaptorParams.AdaptorSnmpParams, modelName, securityInfo, adaptorParams).GetCloudAccessConnections();
            // An empty device list skips the conversion, and the caller receives an empty list,
            // which switches Execute to adding every item.
            if (cloudAccessObjs.Any())
            {
                cloudAccessClient = ConvertToCloudAccessItems(cloudAccessObjs);
            }

            return cloudAccessClient;
        }

        /// <summary>
        /// Gets cloud access object.
        /// </summary>
        /// <param name="cloudAccessItem">Cloud access item.</param>
        /// <returns>Cloud access object.</returns>
        private CloudAccessObj GetCloudAccessObj(CloudAccessItem cloudAccessItem)
        {
            // Stays null for a null input, which callers treat as "skip this item".
            CloudAccessObj cloudAccessObj = null;
            if (cloudAccessItem != null)
            {
                cloudAccessObj = new CloudAccessObj();
                // CloudId, name, port and host are copied one for one, so an update is addressed
                // to the connection with the same CloudId.
                cloudAccessObj.CloudId = cloudAccessItem.CloudId;
                cloudAccessObj.CloudName = cloudAccessItem.CloudName;
                cloudAccessObj.CloudPortNumber = cloudAccessItem.CloudPortNumber;
                cloudAccessObj.CloudHostName = cloudAccessItem.CloudHostName;
                // CloudSubName is set from the item's CloudSubName, so the sub name sent in the
                // JSON is written to the device; without one it falls back to CloudName.
                cloudAccessObj.CloudSubName = !string.IsNullOrEmpty(cloudAccessItem.CloudSubName) ? cloudAccessItem.CloudSubName : cloudAccessItem.CloudName;
            }

            // The object is new on each call, so changes made by the controller call do not reach
            // the payload item.
            return cloudAccessObj;
        }

        /// <summary>
        /// Converts to cloud access items.
        /// </summary>
        /// <param name="cloudAccessObjs">Cloud access objects.</param>
        /// <returns>List of cloud access items.</returns>
        private List<CloudAccessItem> ConvertToCloudAccessItems(List<CloudAccessObj> cloudAccessObjs)
        {
            // Null entries from the device are dropped, so the result can be shorter than the
            // input but never contains null.
            var result = new List<CloudAccessItem>();
            foreach (var cloudObj in cloudAccessObjs)
            {
                var cloudAccessItem = GetCloudAccessItem(cloudObj);
                if (cloudAccessItem != null)
                {
                    result.Add(cloudAccessItem);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets cloud access item.
        /// </summary>
        /// <param name="cloudAccessClient">Cloud access client.</param>
        /// <returns>Cloud access item.</returns>
        private CloudAccessItem GetCloudAccessItem(CloudAccessObj cloudAccessClient)
        {
            CloudAccessItem cloudAccessItem = null;
            if (cloudAccessClient != null)
            {
                cloudAccessItem = new CloudAccessItem();
                // These are the same four fields GetCloudAccessObj copies in the opposite
                // direction. Only CloudId is compared by Execute afterwards.
                cloudAccessItem.CloudId = cloudAccessClient.CloudId;
                cloudAccessItem.CloudName = cloudAccessClient.CloudName;
                cloudAccessItem.CloudPortNumber = cloudAccessClient.CloudPortNumber;
                cloudAccessItem.CloudHostName = cloudAccessClient.CloudHostName;
                // The conversion back from the device keeps the device's own CloudSubName, and
                // writes send the item's CloudSubName (CloudName when it has none).
                cloudAccessItem.CloudSubName = cloudAccessClient.CloudSubName;
            }

            // Returns null only for a null input, which ConvertToCloudAccessItems filters out.
            return cloudAccessItem;
        }

        #endregion
    }
}
