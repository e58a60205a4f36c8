/*
 * Reads and writes the network groups of an access device through an IPACController, and stores
 * groups and authentication settings through the network-group data access. GetNetworkGroups
 * unlocks the device, reads each group by index, converts it to a NetworkGroup and locks the
 * device again. Submit chooses one of three merge strategies. Each strategy runs CreateGroup,
 * EditGroup or DeleteGroups, which catch per-group failures and turn them into
 * SubOperationDetailedJSONResult entries, so one bad group does not stop the batch. Progress is
 * reported through an OperationStateTracker whose total comes from
 * GetOperationsCountBySubmitModel. The static factories build the SNMP controllers the other
 * methods need.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AuthenticationSettings;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsers.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;
using VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using NetworkGroupErrorCode = VELRITIX.AccessDevice.NetworkGroupsController.Assets.NetworkGroupErrorCode;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;

namespace VELRITIX.Worker.DeviceUsersManagement
{
    public sealed class NetworkGroupWorkerService : INetworkGroupWorkerService
    {
        /// <summary>
        /// Resolved from the IoC container when the service is constructed, so the container must
        /// be set up before any instance is created; the logger below is resolved the same way.
        /// </summary>
        private readonly INetworkGroupDataAccess _dataAccess = IoC.Instance().Get<INetworkGroupDataAccess>();
        private readonly ILogger<NetworkGroupWorkerService> _logger = IoC.Instance().Get<ILogger<NetworkGroupWorkerService>>();
        /// <summary>
        /// Maps in both directions between NetworkGroup (the domain model) and GroupValue (the
        /// controller model); every device write goes through it.
        /// </summary>
        private readonly NetworkGroupConverter _converter = new NetworkGroupConverter();

        public bool IsCanceled { get; set; } = false;

        /// <summary>
        /// The device is woken, unlocked and reinitialized before reading, then read by index from
        /// 0 to GetGroupsCount() - 1. For a count of 3, indexes 0, 1 and 2 are read and the tracker
        /// is set to 0, 1 and 2 in turn. Exceptions are logged and rethrown, so callers get either
        /// the full list or an exception.
        /// </summary>
        public IEnumerable<NetworkGroup> GetNetworkGroups(IPACController networkGroupController, Action<OperationProgressState> updateProgress)
        {
            var groups = new List<NetworkGroup>();
            try
            {
                networkGroupController.WakeUp();

                networkGroupController.UnlockSecurity();
                networkGroupController.Reinitialize();

                var groupCount = networkGroupController.GetGroupsCount();

                OperationStateTracker progressOperation =
                    new OperationStateTracker(groupCount, updateProgress);

                for (var groupIndex = 0; groupIndex < groupCount; groupIndex++)
                {
                    var groupValue = networkGroupController.GetGroupByIndex(groupIndex, false);
                    // A null entry at an index is left out of the result, but progress still
                    // advances for that index.
                    if (groupValue is not null)
                    {
                        var networkGroup = this._converter.Convert(groupValue);
                        groups.Add(networkGroup);
                    }
                    progressOperation.SetValue(groupIndex);
                }
            }
            catch (Exception e)
            {
                this._logger.LogError($"GetNetworkGroups() has failed. Exception: {e}");
                throw;
            }
            finally
            {
                // LockSecurity runs on success and on failure alike. Its own exceptions are
                // swallowed so that they cannot replace the exception being rethrown or discard a
                // list that was read successfully.
                try
                {
                    networkGroupController.LockSecurity();
                }
                catch (Exception)
                {
                    // Ignored
                }
            }
            return groups;
        }

        /// <summary>
        /// Dispatches on mergeType. A value not matched by any case returns a Fail result without
        /// touching the device. Per-group errors are already caught inside the merges, so the
        /// exceptions logged and rethrown here come from device calls outside those handlers, such
        /// as WakeUp or the group read in FullOverwriteMerge.
        /// </summary>
        public MergeOperationResults Submit(IPACController networkGroupsController, SubmitNetworkGroupModel model,
            MergePreference mergeType, Action<OperationProgressState> updateProgress)
        {
            MergeOperationResults mergeResults = null;

            try
            {
                switch (mergeType)
                {
                    case MergePreference.DefaultMerge:
                        mergeResults = this.DefaultMerge(networkGroupsController, model, updateProgress);
                        break;
                    case MergePreference.FullOverwriteMerge:
                        mergeResults = this.FullOverwriteMerge(networkGroupsController, model, updateProgress);
                        break;
                    case MergePreference.SmartMerge:
                        mergeResults = this.SmartMerge(networkGroupsController, model, updateProgress);
                        break;
                    default:
                        mergeResults = new MergeOperationResults(SubmitOperationTypeResult.Fail);
                        break;
                }
            }
            catch (PACControllerException e)
            {
                this._logger.LogError($"Submit(mergeType: {mergeType}) has failed. Exception: {e}");
                throw;
            }
            catch (Exception e)
            {
                this._logger.LogError($"Submit(mergeType: {mergeType}) has failed. Exception: {e}");
                throw;
            }

            return mergeResults;
        }

        /// <summary>
        /// Passes the device's group-authorization on/off flag straight through; no wake-up or
        /// unlock is done first.
        /// </summary>
        public bool GetNetworkGroupAuthorization(IPACController networkGroupController)
        {
            return networkGroupController.GetGroupAuthorizationOnOff();
        }

        /// <summary>
        /// Persistence only; nothing is sent to the device.
        /// </summary>
        public void SaveGroups(string deviceId, IEnumerable<NetworkGroup> groups)
        {
            this._dataAccess.SaveNetworkGroups(deviceId, groups);
        }

        public void SaveAuthenticationSettings(string deviceId, DeviceAuthenticationSettings settings)
        {
            this._dataAccess.SaveDeviceAuthenticationSettings(deviceId, settings);
        }

        #region Merges

        /// <summary>
        /// Applies the three lists in a fixed order: edits, then deletions, then additions. Because
        /// deletions run before additions, the group-count check in CreateGroup sees the device
        /// after the removals. Each list is skipped when null or empty, so a model with only
        /// AddedGroups simply creates groups.
        /// </summary>
        private MergeOperationResults DefaultMerge(IPACController networkGroupsController,
            SubmitNetworkGroupModel model, Action<OperationProgressState> updateProgress)
        {
            var mergeResults = new MergeOperationResults(SubmitOperationTypeResult.Fail);

            // The tracker total is the sum of all three lists. For example, 2 added, 1 edited and
            // 3 deleted gives 6, and the steps below advance it by exactly those amounts.
            var totalIterations = this.GetOperationsCountBySubmitModel(model);

            var progressOperation = new OperationStateTracker(
                totalIterations, updateProgress);

            networkGroupsController.WakeUp();

            if (!BasicHelper.IsNullOrEmpty(model.EditedGroups))
            {
                this._logger.LogDebug("DefaultMerge() start editing network groups.");
                foreach (var group in model.EditedGroups)
                {
                    var operationDetailedResult = this.EditGroup(networkGroupsController, group);
                    mergeResults.AddOperationDetail(operationDetailedResult);

                    progressOperation.SetValue(progressOperation.GetValue() + 1);
                }
            }

            if (!BasicHelper.IsNullOrEmpty(model.DeletedGroups))
            {
                this._logger.LogDebug("DefaultMerge() start removing network groups.");

                // DeleteGroups returns one entry per group, so progress advances by the full count
                // of the deleted list at once, not per group.
                var removedOperationDetailedResults = this.DeleteGroups(networkGroupsController, model.DeletedGroups);
                mergeResults.AddOperationDetail(removedOperationDetailedResults);

                progressOperation.SetValue(progressOperation.GetValue() +
                                           model.DeletedGroups.Count());
            }

            if (!BasicHelper.IsNullOrEmpty(model.AddedGroups))
            {
                this._logger.LogDebug("DefaultMerge() start adding network groups.");
                foreach (var group in model.AddedGroups)
                {
                    var operationDetailedResult = this.CreateGroup(networkGroupsController, group);
                    mergeResults.AddOperationDetail(operationDetailedResult);

                    progressOperation.SetValue(progressOperation.GetValue() + 1);
                }
            }

            return mergeResults;
        }

        /// <summary>
        /// Replaces the device contents: every group currently on the device except the one whose
        /// id equals GroupValue.OtherGroupId is removed, and then the added groups are created.
        /// </summary>
        private MergeOperationResults FullOverwriteMerge(IPACController networkGroupsController,
            SubmitNetworkGroupModel model, Action<OperationProgressState> updateProgress)
        {
            var mergeResults = new MergeOperationResults(SubmitOperationTypeResult.Fail);

            var totalIterations = this.GetOperationsCountBySubmitModel(model);

            var progressOperation = new OperationStateTracker(
                totalIterations, updateProgress);

            networkGroupsController.WakeUp();
            // GetNetworkGroups unlocks, reads and relocks the device. It is given no progress
            // callback, so reading the device does not move the caller's progress.
            var currentNetworkGroups = this.GetNetworkGroups(networkGroupsController, null)
                .Where(n => n.GroupId != GroupValue.OtherGroupId);
            // The results of this wipe are not added to mergeResults, so the returned details list
            // only the additions. If nothing is left to remove, DeleteGroups returns a
            // DataRequired entry, and that entry is discarded here as well.
            this.DeleteGroups(networkGroupsController, currentNetworkGroups);

            if (!BasicHelper.IsNullOrEmpty(model.AddedGroups))
            {
                this._logger.LogDebug("FullOverwriteMerge() start adding network groups");
                foreach (var group in model.AddedGroups)
                {
                    var operationDetailedResult = this.CreateGroup(networkGroupsController, group);
                    mergeResults.AddOperationDetail(operationDetailedResult);

                    progressOperation.SetValue(progressOperation.GetValue() + 1);
                }
            }

            return mergeResults;
        }

        /// <summary>
        /// Only AddedGroups is iterated. Each group is written with add-or-edit semantics, so an id
        /// that already exists on the device is overwritten instead of failing. The device is woken
        /// only when the model holds at least one operation; with an empty model, the initial Fail
        /// result is returned without any device call.
        /// </summary>
        private MergeOperationResults SmartMerge(IPACController networkGroupsController, SubmitNetworkGroupModel model,
            Action<OperationProgressState> updateProgress)
        {
            MergeOperationResults mergeResults = new MergeOperationResults(SubmitOperationTypeResult.Fail);

            int iterationCount = this.GetOperationsCountBySubmitModel(model);

            if (iterationCount > 0)
            {
                networkGroupsController.WakeUp();
                OperationStateTracker progressOperation = new OperationStateTracker(iterationCount, updateProgress);

                if (!BasicHelper.IsNullOrEmpty(model.AddedGroups))
                {
                    this._logger.LogDebug("SmartMerge() start adding new network groups.");
                    foreach (var group in model.AddedGroups)
                    {
                        GroupValue groupValue = this._converter.Convert(group);
                        var operationDetailedResult = new SubOperationDetailedJSONResult();

                        // The group whose id equals OtherGroupId is always routed to EditGroup and
                        // never created. Every other group goes to CreateGroup with setNewId,
                        // which keeps the id supplied in the model.
                        if (groupValue.Id == GroupValue.OtherGroupId)
                        {
                            operationDetailedResult = this.EditGroup(networkGroupsController, group);
                        }
                        else
                        {
                            operationDetailedResult = this.CreateGroup(networkGroupsController, group, setNewId: true);
                        }

                        mergeResults.AddOperationDetail(operationDetailedResult);

                        progressOperation.SetValue(progressOperation.GetValue() + 1);
                    }
                }
            }

            return mergeResults;
        }

        #endregion

        #region Sub-Operations

        /// <summary>
        /// Creates one group and reports the outcome in a single result entry. Name and Value use
        /// null-conditional access because the entry is built before the null check. Reason is set
        /// only by the catch blocks or by the early aborts. The finally block derives Result from
        /// Reason, so it also runs on the early returns and replaces the initial Skipped value.
        /// </summary>
        private SubOperationDetailedJSONResult CreateGroup(IPACController networkGroupController,
            NetworkGroup networkGroup, bool setNewId = false)
        {
            var subOperationDetailedJSONResult = new SubOperationDetailedJSONResult()
            {
                Type = SubOperationType.AddUserGroup,
                Name = networkGroup?.Name,
                Value = networkGroup?.GroupId.ToString(),
                Result = OperationStatus.Skipped,
                Reason = OperationStatusInfo.OperationStatusInfoNone
            };

            try
            {
                if (networkGroup is null)
                {
                    // A null group makes no device call; the finally block still recomputes Result
                    // from the unchanged Reason of OperationStatusInfoNone.
                    return subOperationDetailedJSONResult;
                }

                var currentGroupsCount = networkGroupController.GetGroupsCount();
                var maxGroupsCount = networkGroupController.GetModel().MaxGroups;
                // Equality with MaxGroups aborts with TooManyRecords before any write is
                // attempted. For example, with MaxGroups of 16 and 16 groups present, the create
                // is refused.
                if (currentGroupsCount == maxGroupsCount)
                {
                    subOperationDetailedJSONResult.Result = OperationStatus.Aborted;
                    subOperationDetailedJSONResult.Reason = OperationStatusInfo.TooManyRecords;
                    return subOperationDetailedJSONResult;
                }

                var groupValue = this._converter.Convert(networkGroup);
                // A group with OtherGroupId is written with add-or-edit and reported as
                // EditUserGroup, whatever the value of setNewId.
                if (groupValue.Id == GroupValue.OtherGroupId)
                {
                    subOperationDetailedJSONResult.Type = SubOperationType.EditUserGroup;
                    networkGroupController.AddNewOrEditExistingGroup(groupValue);
                }
                else if (setNewId)
                {
                    // The model's unsigned GroupId is converted to the controller's index form so
                    // that Exists can check it. When the index already exists, the entry is
                    // relabelled as an edit, but the same add-or-edit call runs in both cases.
                    var newIndex = networkGroupController.UIntToInt(networkGroup.GroupId);
                    if (networkGroupController.Exists(newIndex))
                    {
                        subOperationDetailedJSONResult.Type = SubOperationType.EditUserGroup;
                    }

                    networkGroupController.AddNewOrEditExistingGroup(groupValue);
                }
                else
                {
                    // Without setNewId, AddNewGroup is used. Any id clash or device refusal
                    // surfaces as a PACControllerException, which is mapped below.
                    networkGroupController.AddNewGroup(groupValue);
                }
            }
            catch (PACControllerException e)
            {
                // Controller error codes are translated to an OperationStatusInfo through the
                // shared NetworkGroupErrorStatusMap. Any other exception is reported as
                // OperationFailed.
                subOperationDetailedJSONResult.Reason = NetworkGroupErrorStatusMap.GetInstance().GetOperationStatus(e.ErrorCode);
                this._logger.LogError($"Create(controller, {networkGroup}) has failed. Exception: {e}.");
            }
            catch (Exception e)
            {
                subOperationDetailedJSONResult.Reason = OperationStatusInfo.OperationFailed;
                this._logger.LogError($"Create(controller, {networkGroup}) has failed. Exception: {e}.");
            }
            finally
            {
                subOperationDetailedJSONResult.Result = MergeOperationResults
                    .GetOperationStatus(subOperationDetailedJSONResult.Reason);
                this._logger.LogDebug($"Create() returned {subOperationDetailedJSONResult}.");
            }

            return subOperationDetailedJSONResult;
        }

        /// <summary>
        /// Edits one group in place. A null group makes no device call and keeps Reason at
        /// OperationStatusInfoNone. Result is recomputed from Reason in the finally block, as it is
        /// in CreateGroup.
        /// </summary>
        private SubOperationDetailedJSONResult
            EditGroup(IPACController networkGroupController, NetworkGroup networkGroup)
        {
            var subOperationDetailedJSONResult = new SubOperationDetailedJSONResult()
            {
                Type = SubOperationType.EditUserGroup,
                Name = networkGroup?.Name,
                Value = networkGroup?.GroupId.ToString(),
                Result = OperationStatus.Skipped,
                Reason = OperationStatusInfo.OperationStatusInfoNone
            };

            try
            {
                if (networkGroup is not null)
                {
                    var groupValue = this._converter.Convert(networkGroup);
                    networkGroupController.EditGroup(groupValue);
                }
            }
            catch (PACControllerException e)
            {
                subOperationDetailedJSONResult.Reason = NetworkGroupErrorStatusMap.GetInstance().GetOperationStatus(e.ErrorCode);
                this._logger.LogError($"Edit() has failed. Exception: {e}");
            }
            catch (Exception e)
            {
                // Non-controller failures are reported here as InternalError, whereas CreateGroup
                // and DeleteGroups use OperationFailed for the same case.
                subOperationDetailedJSONResult.Reason = OperationStatusInfo.InternalError;
                this._logger.LogError($"Edit() has failed. Exception: {e}");
            }
            finally
            {
                subOperationDetailedJSONResult.Result = MergeOperationResults
                    .GetOperationStatus(subOperationDetailedJSONResult.Reason);
                this._logger.LogDebug($"Edit() returned {subOperationDetailedJSONResult}.");
            }

            return subOperationDetailedJSONResult;
        }

        /// <summary>
        /// Removes each group independently and returns exactly one entry per input group, because
        /// the entry is built in the finally block. That includes a group whose conversion threw. A
        /// failure on one group does not stop the removal of the rest.
        /// </summary>
        private IEnumerable<SubOperationDetailedJSONResult> DeleteGroups(IPACController networkGroupController,
            IEnumerable<NetworkGroup> networkGroups)
        {
            var resultList = new List<SubOperationDetailedJSONResult>();
            // A null or empty input makes no device call and yields a single Aborted entry with
            // DataRequired and no name or value. Callers that advance progress by the input count
            // therefore advance by zero.
            if (BasicHelper.IsNullOrEmpty(networkGroups))
            {
                var result = new SubOperationDetailedJSONResult()
                {
                    Type = SubOperationType.RemoveUserGroup,
                    Result = OperationStatus.Aborted,
                    Reason = OperationStatusInfo.DataRequired
                };
                resultList.Add(result);
                return resultList;
            }

            foreach (var networkGroup in networkGroups)
            {
                // Reset for each group so that one group's error code does not carry over to the
                // next.
                var operationStatusInfo = OperationStatusInfo.OperationStatusInfoNone;
                try
                {
                    var groupValue = this._converter.Convert(networkGroup);
                    networkGroupController.RemoveGroup(groupValue);
                }
                catch (PACControllerException pacEx)
                {
                    this._logger.LogError($"Delete() group with ID \"{networkGroup.GroupId}\" has failed. " +
                                          $"PACException: {pacEx}");
                    operationStatusInfo = NetworkGroupErrorStatusMap.GetInstance().GetOperationStatus(pacEx.ErrorCode);
                }
                catch (Exception e)
                {
                    this._logger.LogError($"Delete() group with ID \"{networkGroup.GroupId}\" has failed. " +
                                          $"Exception: {e}");
                    operationStatusInfo = OperationStatusInfo.OperationFailed;
                }
                finally
                {
                    var operationDetailedJSONResult = new SubOperationDetailedJSONResult()
                    {
                        Type = SubOperationType.RemoveUserGroup,
                        Name = networkGroup.Name,
                        Value = networkGroup.GroupId.ToString(),
                        Result = MergeOperationResults.GetOperationStatus(operationStatusInfo),
                        Reason = operationStatusInfo
                    };

                    resultList.Add(operationDetailedJSONResult);
                }
            }

            return resultList;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Only devices that have the Is10thGen flag and whose model name passes the SNMP support
        /// check get a controller. Any other combination throws a PACControllerException with
        /// ModelUnsupported, the same exception type that the device operations raise.
        /// </summary>
        public static IPACController CreateNetworkGroupController(DeviceAdaptorParams deviceAdaptorParams,
            DeviceGeneration generation)
        {
            var modelName = deviceAdaptorParams.GetModelName();

            if (generation.HasFlag(DeviceGeneration.Is10thGen) && SnmpPACController.CheckSupportedModel(modelName))
            {
                var adaptorParams = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams(deviceAdaptorParams);

                // Passed as a two-element array, login first and password second.
                var credectials = new[] { adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword };

                return SnmpPACController.GetController(adaptorParams.AdaptorSnmpParams, modelName, credectials,
                     adaptorParams);
            }
            throw new PACControllerException(
                NetworkGroupErrorCode.ModelUnsupported,
                $"Device {modelName} does not support Network Groups.");
        }

        /// <summary>
        /// Unlike CreateNetworkGroupController, there is no generation or model check here; the
        /// SNMP settings controller is always returned.
        /// </summary>
        public static IAuthenticationSettingsController
            GetAuthenticationSettingsController(DeviceAdaptorParams deviceAdaptorParams)
        {
            var modelName = deviceAdaptorParams.ModelName;
            var adaptorParams =
                     new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams(deviceAdaptorParams);
            var credectials = new[] { adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword };
            // The feature list is filled from the model name before CheckSystemVersion runs, so
            // that the check has the model's features to consult. The ModelName property is used
            // for the controller, while GetModelName() is used for the feature list.
            adaptorParams.AdaptorSoapParams.SetFeatureList(deviceAdaptorParams.GetModelName());
            bool isNSV14Required = adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.IsNSV14Required);


            return SnmpAuthenticationSettingsController.GetController(adaptorParams.AdaptorSnmpParams, modelName,
                    deviceAdaptorParams.BaseModelName,
                    credectials,
                    isNSV14Required,
                    adaptorParams);
        }

        /// <summary>
        /// Adds up the sizes of the three lists and treats null or empty lists as zero. The merges
        /// use the sum as their progress total; SmartMerge also uses it to decide whether to do
        /// anything at all.
        /// </summary>
        private int GetOperationsCountBySubmitModel(SubmitNetworkGroupModel model)
        {
            int count = 0;

            if (!BasicHelper.IsNullOrEmpty(model.AddedGroups))
            {
                count += model.AddedGroups.Count();
            }

            if (!BasicHelper.IsNullOrEmpty(model.EditedGroups))
            {
                count += model.EditedGroups.Count();
            }

            if (!BasicHelper.IsNullOrEmpty(model.DeletedGroups))
            {
                count += model.DeletedGroups.Count();
            }

            return count;
        }

        /// <summary>
        /// Returns true when deviceVersion is at most supportedVersion, comparing only the first
        /// two dot-separated numbers. With supported "2.2": "2.1" gives true, "2.3" gives false,
        /// "1.9" gives true (lower major) and "3.0" gives false. "2.2.5" is compared as 2.2 and
        /// gives true.
        /// </summary>
        private static bool IsVersionLessThanOrEqual(string supportedVersion, string deviceVersion)
        {
            // Empty input or one of the listed "not supported" wordings counts as no support, so
            // false is returned.
            if (string.IsNullOrEmpty(supportedVersion) ||
                supportedVersion == "Not support" ||
                supportedVersion == "Not supported" ||
                supportedVersion == "No")
            {
                return false;
            }

            string[] supportedVersionParts = supportedVersion.Split('.'); // "2.2", "2.1"
            // A value without at least a major and a minor part cannot be compared, so the result
            // is false.
            if (supportedVersionParts.Length < 2)
            {
                return false;
            }

            string[] versionParts = deviceVersion.Split('.'); // allways major.minor, "2.3", "2.2", "2.1"
            if (versionParts.Length < 2)
            {
                return false;
            }

            // Any part that is not numeric makes int.Parse throw; the catch turns that into false.
            // A null deviceVersion throws at the Split above, outside this try.
            try
            {
                if (int.Parse(versionParts[0]) > int.Parse(supportedVersionParts[0]))
                {
                    return false;
                }

                if (int.Parse(versionParts[0]) < int.Parse(supportedVersionParts[0]))
                {
                    return true;
                }

                // The major parts are equal at this point, so the minor parts decide. An equal
                // minor falls through to true, which makes the comparison inclusive.
                if (int.Parse(versionParts[1]) > int.Parse(supportedVersionParts[1]))
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // Version parse error
                return false;
            }
        }
        #endregion
    }
}
