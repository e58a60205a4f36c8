/*
 * Fills in and masks passwords on a device-user submit model, covering both device users and
 * simple login keys. FillPasswords is the entry point and picks one of three paths. Every path
 * first encrypts whatever passwords the caller supplied. The replicate path then fills blank
 * passwords from the data access layer for another device. The edited-task path instead copies
 * missing passwords from the submit operation stored in a task-manager task. HidePasswords and
 * HideUserPasswords work the other way, setting password fields to null on the same model types.
 */
using System.Linq;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;
using VELRITIX.Service.DeviceUsers.Services.Abstract;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.TaskManager;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Service.DeviceUsers.Services
{
    public class DeviceUserPasswordsProtector : IDeviceUserPasswordsProtector
    {
        #region Injects

        /// <summary>
        /// Each dependency is resolved from the IoC container on first use of its wrapper property,
        /// not when the protector is constructed.
        /// </summary>
        private readonly Lazy<ILogger<IDeviceUserPasswordsProtector>> _logger = IoC.Instance().GetLazy<ILogger<IDeviceUserPasswordsProtector>>();
        private readonly Lazy<ITaskManagerClient> _taskManagerClient = IoC.Instance().GetLazy<ITaskManagerClient>();
        private readonly Lazy<IDeviceUsersDataAccess> _deviceUsersDataAccess = IoC.Instance().GetLazy<IDeviceUsersDataAccess>();

        #endregion

        #region Private Properties

        /// <summary>
        /// One static helper is shared by every instance and serves all Protect calls in this
        /// class.
        /// </summary>
        private static EncryptionDesHelper _encryptionDesHelper = new EncryptionDesHelper(true);

        private ILogger<IDeviceUserPasswordsProtector> Logger => _logger.Value;
        private ITaskManagerClient TaskManagerClient => _taskManagerClient.Value;
        private IDeviceUsersDataAccess DeviceUsersDataAccess => _deviceUsersDataAccess.Value;

        #endregion

        #region Public Methods

        /// <summary>
        /// The replicate device id takes priority: if it is non-empty, editedTaskId is ignored.
        /// With neither argument given, passwords are only encrypted and no lookup happens.
        /// </summary>
        public async Task FillPasswords(SubmitModel model, string replicateDeviceId = null, int? editedTaskId = null)
        {
            if (!string.IsNullOrEmpty(replicateDeviceId))
            {
                _FillPasswordsFromDatabase(model, replicateDeviceId);
            }
            else if (editedTaskId.HasValue)
            {
                await _FillPasswordsFromTask(model, editedTaskId);
            }
            else
            {
                _FillPasswordsEncryption(model);
            }
        }

        /// <summary>
        /// A null model, or a null sub-model inside it, is skipped without error. Simple login
        /// RemoveValues are not touched here, only AddValues and EditValues.
        /// </summary>
        public void HidePasswords(SubmitModel submitParameters)
        {
            if (submitParameters != null)
            {
                if (submitParameters.SubmitSimpleLoginKeyModel != null)
                {
                    _HideSimpleLoginPasswords(submitParameters.SubmitSimpleLoginKeyModel.AddValues);
                    _HideSimpleLoginPasswords(submitParameters.SubmitSimpleLoginKeyModel.EditValues);
                }

                if (submitParameters.SubmitUserModel != null)
                {
                    HideUserPasswords(submitParameters.SubmitUserModel.NewUsers);
                    HideUserPasswords(submitParameters.SubmitUserModel.EditUser);
                }
            }
        }

        public void HideUserPasswords(EditDeviceUser user)
        {
            if(user == null)
                return;

            HideUserPasswords(new [] { user });
        }

        /// <summary>
        /// Both the login password and the OAuth2 password are cleared, so a later fill step treats
        /// them as missing.
        /// </summary>
        public void HideUserPasswords(IEnumerable<EditDeviceUser> users)
        {
            if(users == null)
                return;

            foreach (var user in users)
            {
                user.UserPassword = null;
                user.OAuth2Password = null;
            }
        }

        #endregion

        #region Private Methods

        private void _HideSimpleLoginPasswords(IEnumerable<SimpleLoginValue> values)
        {
            if (values == null)
                return;

            foreach (var value in values)
            {
                value.LoginPassword = null;
            }
        }

        /// <summary>
        /// Only entries whose LoginPassword is null receive a value; an empty string counts as
        /// already set. Matching is by Id, and an entry with no counterpart keeps its null.
        /// </summary>
        private void _FillSimpleLoginPasswords(IEnumerable<SimpleLoginValue> values, IEnumerable<SimpleLoginValue> valuesWithPasswords)
        {
            if (values == null || valuesWithPasswords == null)
                return;

            foreach (var value in values)
            {
                if (value.LoginPassword == null)
                {
                    var valueWithPasswords = valuesWithPasswords.FirstOrDefault(v => v.Id == value.Id);
                    if (valueWithPasswords != null)
                    {
                        value.LoginPassword = valueWithPasswords.LoginPassword;
                    }
                }
            }
        }

        /// <summary>
        /// Each password field is filled on its own, matched by UserLogin. For example, a user with
        /// UserPassword "x" and a null OAuth2Password keeps "x" and takes only the OAuth2Password
        /// from the source user with the same login.
        /// </summary>
        private void _FillUserPasswords(IEnumerable<DeviceUser> users, IEnumerable<DeviceUser> usersWithPasswords)
        {
            if (users == null || usersWithPasswords == null)
                return;

            foreach (var user in users)
            {
                if (user.UserPassword == null || user.OAuth2Password == null)
                {
                    var userWithPasswords = usersWithPasswords.FirstOrDefault(u => u.UserLogin == user.UserLogin);
                    if (userWithPasswords != null)
                    {
                        if (user.UserPassword == null)
                            user.UserPassword = userWithPasswords.UserPassword;
                        if (user.OAuth2Password == null)
                            user.OAuth2Password = userWithPasswords.OAuth2Password;
                    }
                }
            }
        }

        /// <summary>
        /// The loop runs over the returned dictionary rather than over values. Each key writes to
        /// the first value with that Id, and keys with no matching value are dropped.
        /// </summary>
        private void _FillSimpleLoginPasswords(IEnumerable<SimpleLoginValue> values, Dictionary<int, string> passwords)
        {
            if (values == null)
                return;

            foreach (var keyValue in passwords)
            {
                var simpleLoginValue = values.FirstOrDefault(v => v.Id == keyValue.Key);
                if (simpleLoginValue != null)
                {
                    simpleLoginValue.LoginPassword = keyValue.Value;
                }
            }
        }

        /// <summary>
        /// Only UserPassword is set from the dictionary; OAuth2Password is left as it was.
        /// </summary>
        private void _FillUserPasswords(IEnumerable<DeviceUser> users, Dictionary<string, string> passwords)
        {
            if (users == null)
                return;

            foreach (var keyValue in passwords)
            {
                var user = users.FirstOrDefault(u => u.UserLogin == keyValue.Key);
                if (user != null)
                {
                    user.UserPassword = keyValue.Value;
                }
            }
        }

        /// <summary>
        /// RemoveValues are encrypted too, so every simple login list carries protected passwords
        /// before anything is filled in.
        /// </summary>
        private void _FillPasswordsEncryption(SubmitModel model)
        {
            if(model.SubmitSimpleLoginKeyModel != null)
            {
                var simpleLoginModel = model.SubmitSimpleLoginKeyModel;
                _FillEncryptedPasswords(simpleLoginModel.AddValues);
                _FillEncryptedPasswords(simpleLoginModel.EditValues);
                _FillEncryptedPasswords(simpleLoginModel.RemoveValues);
            }

            if (model.SubmitUserModel != null)
            {
                var userModel = model.SubmitUserModel;
                _FillEncryptedPasswords(userModel.NewUsers);
                _FillEncryptedPasswords(userModel.EditUser);
            }
        }

        /// <summary>
        /// Null and empty passwords are left as they are, so a blank password still reads as
        /// missing in the later fill steps.
        /// </summary>
        private void _FillEncryptedPasswords(IEnumerable<DeviceUser> users)
        {
            if (users == null)
                return;

            foreach (var user in users)
            {
                if (!string.IsNullOrEmpty(user.UserPassword))
                {
                    user.UserPassword = _encryptionDesHelper.Protect(user.UserPassword, true);
                }

                if (!string.IsNullOrEmpty(user.OAuth2Password))
                {
                    user.OAuth2Password = _encryptionDesHelper.Protect(user.OAuth2Password, true);
                }
            }
        }

        private void _FillEncryptedPasswords(IEnumerable<SimpleLoginValue> values)
        {
            if (values == null)
                return;

            foreach (var value in values)
            {
                if (!string.IsNullOrEmpty(value.LoginPassword))
                {
                    value.LoginPassword = _encryptionDesHelper.Protect(value.LoginPassword, true);
                }
            }
        }

        /// <summary>
        /// Encryption runs before the lookup, so passwords read from the data access layer are
        /// stored as returned and never pass through Protect here.
        /// </summary>
        private void _FillPasswordsFromDatabase(SubmitModel model, string replicateDeviceId)
        {
            _FillPasswordsEncryption(model);

            if (!string.IsNullOrEmpty(replicateDeviceId))
            {
                // Simple login keys
                if (model.SubmitSimpleLoginKeyModel != null)
                {
                    _FillSimpleLoginPasswords(model.SubmitSimpleLoginKeyModel.AddValues, replicateDeviceId);
                    _FillSimpleLoginPasswords(model.SubmitSimpleLoginKeyModel.EditValues, replicateDeviceId);
                }

                // Users
                if (model.SubmitUserModel != null)
                {
                    _FillUserPasswords(model.SubmitUserModel.NewUsers, replicateDeviceId);
                    _FillUserPasswords(model.SubmitUserModel.EditUser, replicateDeviceId);
                }
            }
        }

        /// <summary>
        /// Incoming passwords are encrypted first. Then the task's stored request is read and any
        /// null password left on the model is copied from the earlier submit.
        /// </summary>
        private async Task _FillPasswordsFromTask(SubmitModel model, int? editedTaskId)
        {
            _FillPasswordsEncryption(model);

            if (editedTaskId.HasValue && model != null)
            {
                var result = await _taskManagerClient.Value.GetTaskDetails(editedTaskId.Value);
                // JsonDefinitions is read as a ScheduleTaskRequest, and only its first
                // DeviceUsersManagement_Submit operation is used. If there is no such operation,
                // nothing is filled.
                var operation = JsonConvert.DeserializeObject<ScheduleTaskRequest>(result.TaskDetails.JsonDefinitions).Operations
                    .FirstOrDefault(op => op.Type == OperationType.DeviceUsersManagement_Submit);

                if (operation != null)
                {
                    var submitParams = JsonConvert.DeserializeObject<SubmitModelParams>(operation.Parameters);
                    // A part of the model is filled only when both the stored submit and the
                    // incoming model have it. Simple logins copy all three lists by Id; users copy
                    // new and edited users by login.
                    if (submitParams != null && submitParams.SubmitModel != null)
                    {
                        var simpleLoginModel = submitParams.SubmitModel.SubmitSimpleLoginKeyModel;
                        if (simpleLoginModel != null && model.SubmitSimpleLoginKeyModel != null)
                        {
                            _FillSimpleLoginPasswords(model.SubmitSimpleLoginKeyModel.AddValues, simpleLoginModel.AddValues);
                            _FillSimpleLoginPasswords(model.SubmitSimpleLoginKeyModel.EditValues, simpleLoginModel.EditValues);
                            _FillSimpleLoginPasswords(model.SubmitSimpleLoginKeyModel.RemoveValues, simpleLoginModel.RemoveValues);
                        }

                        var usersModel = submitParams.SubmitModel.SubmitUserModel;
                        if (usersModel != null && model.SubmitUserModel != null)
                        {
                            _FillUserPasswords(model.SubmitUserModel.NewUsers, usersModel.NewUsers);
                            _FillUserPasswords(model.SubmitUserModel.EditUser, usersModel.EditUser);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This path treats empty and null passwords alike as missing, unlike the task path, which
        /// checks for null only.
        /// </summary>
        private void _FillSimpleLoginPasswords(IEnumerable<SimpleLoginValue> values, string replicateDeviceId)
        {
            if (values == null || !values.Any())
                return;

            // The filter is deferred, so it is evaluated again on each use. The ids sent to the
            // data access layer and the targets filled afterwards both come from this live filter.
            var valuesWithNullPassword = values.Where(v => string.IsNullOrEmpty(v.LoginPassword));
            if (valuesWithNullPassword.Any())
            {
                var ids = valuesWithNullPassword.Select(v => v.Id);
                var passwords = _deviceUsersDataAccess.Value.GetSimpleLoginKeysPasswords(replicateDeviceId, ids);

                // As each entry is filled it drops out of the filter. If two values share an Id,
                // only the first one is filled, because the dictionary holds one password per key.
                _FillSimpleLoginPasswords(valuesWithNullPassword, passwords);
            }
        }

        /// <summary>
        /// Users are selected only by an empty UserPassword. A user with a password but no
        /// OAuth2Password is not looked up, and the dictionary fill sets UserPassword alone.
        /// </summary>
        private void _FillUserPasswords(IEnumerable<DeviceUser> users, string replicateDeviceId)
        {
            if (users == null || !users.Any())
                return;

            var usersWithNullPassword = users.Where(v => string.IsNullOrEmpty(v.UserPassword));
            if (usersWithNullPassword.Any())
            {
                // The logins of users missing a password become the lookup keys, and the returned
                // dictionary is matched back to users by the same login.
                var logins = usersWithNullPassword.Select(u => u.UserLogin);
                var passwords = _deviceUsersDataAccess.Value.GetDeviceUsersPasswords(replicateDeviceId, logins);

                _FillUserPasswords(usersWithNullPassword, passwords);
            }
        }
        #endregion
    }
}
