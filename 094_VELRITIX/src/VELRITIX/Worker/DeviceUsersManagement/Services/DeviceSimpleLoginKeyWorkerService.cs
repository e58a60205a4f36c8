/*
 * Moves simple login keys between a user controller and its callers, running passwords through the
 * protect helper on the way out and through the unprotect helper before they are written back.
 * GetSimpleKeys reads the controller's list and protects each password in place. SubmitSimpleKeys
 * takes add, edit and remove lists, optionally clears or merges against the controller's current
 * keys, and then pushes the lists to the controller. Per-key outcomes are collected in one shared
 * MergeOperationResults. They arrive through controller callbacks or, when a call throws, through
 * SetOperationStatusAllSimpleKeys, which fills in only keys that have no entry yet.
 * ReplaceDeviceSimpleKeys hands a device's keys straight to the data access layer.
 */
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceUsersManagement.Services
{
    public class DeviceSimpleLoginKeyWorkerService : IDeviceSimpleLoginKeyWorkerService
    {
        #region variables
        /// <summary>
        /// The data access object is resolved from the IoC container only on first use of
        /// dataAccess, so constructing the service does not need it to be resolvable yet.
        /// </summary>
        private readonly Lazy<IDeviceUsersDataAccess> lazyDataAccess = 
            IoC.Instance().GetLazy<IDeviceUsersDataAccess>();
        protected IDeviceUsersDataAccess dataAccess => lazyDataAccess.Value;
        /// <summary>
        /// The two helper instances differ only in the constructor flag. protectHelper is used for
        /// keys returned to callers, and unprotectHelper reverses that before keys are submitted.
        /// </summary>
        private OBROVIK.Utility.Common.Security.EncryptionDesHelper protectHelper = new OBROVIK.Utility.Common.Security.EncryptionDesHelper(true);
        private OBROVIK.Utility.Common.Security.EncryptionDesHelper unprotectHelper = new OBROVIK.Utility.Common.Security.EncryptionDesHelper(false);
        private readonly Lazy<ILogger<IDeviceSimpleLoginKeyWorkerService>> lazyLogger = IoC.Instance().GetLazy<ILogger<IDeviceSimpleLoginKeyWorkerService>>();
        private ILogger<IDeviceSimpleLoginKeyWorkerService> Logger => lazyLogger.Value;
        #endregion
        #region public_functions

        /// <summary>
        /// Passes null to GetSimpleLoginList and then overwrites LoginPassword on the returned
        /// objects themselves, so the same objects the caller receives carry the protected value.
        /// </summary>
        public IEnumerable<SimpleLoginValue> GetSimpleKeys(IUserController userController)
        {
            IEnumerable<SimpleLoginValue> result = userController.GetSimpleLoginList(null);
            ProtectPassword(result);
            return result;
        }

        public void ReplaceDeviceSimpleKeys(string deviceId, IEnumerable<SimpleLoginValue> simpleKeys)
        {
            dataAccess.ReplaceSimpleKeys(deviceId, simpleKeys);
        }

        /// <summary>
        /// Returns a plain Success with no details when values is null or all three lists are null
        /// or empty; nothing is sent to the controller in that case.
        /// </summary>
        public MergeOperationResults SubmitSimpleKeys(IUserController controller, SubmitSimpleLoginKeyModel values, MergePreference mergePreference, bool onlyDelete = false)
        {
            var result = new MergeOperationResults(SubmitOperationTypeResult.Success);
            if (values == null ||
                ((values.AddValues == null || !values.AddValues.Any()) &&
                 (values.EditValues == null || !values.EditValues.Any()) &&
                 (values.RemoveValues == null || !values.RemoveValues.Any())))
            {
                return result;
            }
                
            // Builds one callback per sub-operation type. Each callback records the key's Name,
            // its LoginUserName and the controller's reason under that type in the shared result,
            // so every controller call reports into the same object.
            Func<SubOperationType, UserControllerResultDelegate> resultDelegate = delegate(SubOperationType type)
                        {
                            return delegate(object sender, UserControllerResult resultArgs)
                            {
                                SimpleLoginValue currentKey = resultArgs.SimpleLogin;
                                result.AddOperationDetail(type, currentKey.Name, currentKey.LoginUserName,
                                    resultArgs.Reason);
                            };
                        };

            // With onlyDelete, only RemoveValues are processed and the add and edit lists are
            // ignored. RemoveValues are never sent to the controller on the other path.
            if (onlyDelete)
            {
                RemoveSimpleKeysFromList(controller, values, mergePreference, resultDelegate, result);
                return result;
            }

            // Overwrite first clears every key on the controller. If clearing fails, the error is
            // logged and every requested key gets that status, but execution still continues to
            // the add and edit step below.
            if (mergePreference == MergePreference.Overwrite)
            {
                try
                {
                    controller.ClearSimpleLogins();
                }
                catch (UserControllerException ex)
                {
                    Logger.LogError("SubmitSimpleKeys(). Failed to delete previous keys. Error - {0}", ex.Error);
                    SetOperationStatusAllSimpleKeys(result, values, ex.Error);
                }
                catch (Exception e)
                {
                    Logger.LogError("SubmitSimpleKeys(). Failed to delete previous keys. Error - {0}", e.Message);
                    SetOperationStatusAllSimpleKeys(result, values, OperationStatusInfo.InternalError);
                }
            }

            try
            {
                if (mergePreference == MergePreference.Merge)
                {
                    // Merge rebuilds EditValues from scratch. An incoming add whose LoginUserName
                    // and AuthenticationMode match a current controller key is moved to EditValues
                    // and given that key's Id, so it updates the key instead of duplicating it.
                    // For example, if the controller holds user "a" with Id 7, an add for "a" in
                    // the same mode becomes an edit with Id 7.
                    values.EditValues = new List<SimpleLoginValue>();
                    var currentKeys = controller.GetSimpleLoginList(null);
                    if (currentKeys != null && values.AddValues != null)
                    {
                        foreach (SimpleLoginValue currKey in currentKeys)
                        {
                            var newKey = values.AddValues.FirstOrDefault(x => x.LoginUserName == currKey.LoginUserName && x.AuthenticationMode == currKey.AuthenticationMode);
                            if (newKey != null)
                            {
                                values.EditValues.Add(newKey);
                                values.AddValues.Remove(newKey);
                                newKey.Id = currKey.Id;
                            }
                        }

                        // Remaining adds with a negative Id are renumbered -1, -2, -3 and so on in
                        // list order, while non-negative Ids are kept. For example, adds with Ids
                        // -5, 3 and -5 become -1, 3 and -2.
                        int k = 0;
                        foreach (SimpleLoginValue addValue in values.AddValues)
                        {
                            if (addValue.Id < 0)
                            {
                                addValue.Id = --k;
                            }
                        }
                    }
                }

                if (values.AddValues != null && values.AddValues.Any())
                {
                    // Passwords are unprotected in place just before each controller call, so
                    // afterwards the caller's model holds the unprotected values.
                    SetPlainTextPassword(values.AddValues);
                    controller.AddSimpleLogins(values.AddValues.ToArray(), resultDelegate(SubOperationType.AdditionOfNewUsers));
                }
                if (values.EditValues != null && values.EditValues.Any())
                {
                    SetPlainTextPassword(values.EditValues);
                    controller.EditSimpleLogins(values.EditValues.ToArray(), resultDelegate(SubOperationType.EditionExistingUsers));
                }
            }
            catch (UserControllerException ex)
            {
                // A UserControllerException carries its own status, which is applied to every key
                // that does not yet have an entry. Any other exception maps to InternalError
                // instead.
                Logger.LogError("SubmitSimpleKeys(). Failed to submit simple keys. Error - {0}", ex.Error);
                SetOperationStatusAllSimpleKeys(result, values, ex.Error);
            }
            catch (Exception ex)
            {
                Logger.LogError("SubmitSimpleKeys(). Failed to submit simple keys. Error - {0}", ex.Message);
                SetOperationStatusAllSimpleKeys(result, values, OperationStatusInfo.InternalError);
            }

            return result;
        }

        /// <summary>
        /// Applies the same pattern to RemoveValues alone. On failure,
        /// SetOperationStatusAllSimpleKeys also marks any add and edit keys present in the model.
        /// </summary>
        private void RemoveSimpleKeysFromList(IUserController controller, SubmitSimpleLoginKeyModel values, MergePreference mergePreference, Func<SubOperationType, UserControllerResultDelegate> resultDelegate, MergeOperationResults result)
        {
            try
            {
                if (values.RemoveValues != null && values.RemoveValues.Any())
                {
                    SetPlainTextPassword(values.RemoveValues);
                    controller.RemoveSingleLogins(values.RemoveValues.ToArray(),
                        resultDelegate(SubOperationType.RemoveExistingUsers));
                }
            }
            catch (UserControllerException ex)
            {
                Logger.LogError("SubmitSimpleKeys(). Failed to submit simple keys. Error - {0}", ex.Error);
                SetOperationStatusAllSimpleKeys(result, values, ex.Error);
            }
            catch (Exception ex)
            {
                Logger.LogError("SubmitSimpleKeys(). Failed to submit simple keys. Error - {0}", ex.Message);
                SetOperationStatusAllSimpleKeys(result, values, OperationStatusInfo.InternalError);
            }
        }

        /// <summary>
        /// Replaces each password with protectHelper.Protect(value, true), which mutates the
        /// objects rather than copying them.
        /// </summary>
        private void ProtectPassword(IEnumerable<SimpleLoginValue> values)
        {
            foreach (SimpleLoginValue simpleLogin in values)
            {
                simpleLogin.LoginPassword = protectHelper.Protect(simpleLogin.LoginPassword, true);
            }
        }

        /// <summary>
        /// Replaces each password with unprotectHelper.Unprotect, reversing ProtectPassword before
        /// values go to the controller.
        /// </summary>
        private void SetPlainTextPassword(IEnumerable<SimpleLoginValue> values)
        {
            foreach (SimpleLoginValue simpleLogin in values)
            {
                simpleLogin.LoginPassword = unprotectHelper.Unprotect(simpleLogin.LoginPassword);
            }
        }

        /// <summary>
        /// Gives every key in all three lists the same status, each under its own sub-operation
        /// type. Null lists are skipped.
        /// </summary>
        private void SetOperationStatusAllSimpleKeys(MergeOperationResults result, SubmitSimpleLoginKeyModel values, OperationStatusInfo submitResult)
        {
            SetOperationStatus(result, values.AddValues, submitResult, SubOperationType.AdditionOfNewUsers);
            SetOperationStatus(result, values.EditValues, submitResult, SubOperationType.EditionExistingUsers);
            SetOperationStatus(result, values.RemoveValues, submitResult, SubOperationType.RemoveExistingUsers);
        }

        private void SetOperationStatus(MergeOperationResults result, List<SimpleLoginValue> values, OperationStatusInfo submitResult,
            SubOperationType subOperationType)
        {
            if (values == null)
            {
                return;
            }
            foreach (var value in values)
            {
                // A key is skipped when an entry with the same Name, the same Value (matched
                // against LoginUserName) and the same type already exists. This keeps results that
                // controller callbacks reported before the failure from being duplicated.
                if (result.SubOperationDetailedJsonResult.FirstOrDefault(x=>x.Name == value.Name && x.Value == value.LoginUserName && x.Type == subOperationType) == null)
                    result.AddOperationDetail(subOperationType, value.Name, value.LoginUserName, submitResult);
            }
        }
        #endregion
    }
}
