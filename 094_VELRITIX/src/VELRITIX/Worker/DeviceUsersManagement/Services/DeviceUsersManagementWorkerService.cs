/*
 * Keeps a device's user list and authentication settings in step with the stored data. Users read
 * through a user controller get their account fields resolved against the device's account list
 * and replace the stored list for that device. Submitted changes go back to the device in one of
 * three merge modes. Authentication settings go to the device section by section, and each
 * setting's outcome is recorded with a localized name and value. Users can be exported to a CSV
 * file kept in file storage, and an uploaded file can be parsed into users returned as JSON. The
 * services behind the fields are resolved on first use, and every public method works from its own
 * arguments without shared state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AuthenticationSettings;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using SecurityValue = VELRITIX.AccessDevice.NetworkGroupsController.Models.SecurityValue;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;
using VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.CSV;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;

namespace VELRITIX.Worker.DeviceUsersManagement.Services
{
    public class DeviceUsersManagementWorkerService : WorkerServiceExtension, IDeviceUsersManagementWorkerService, IWorkerServiceExtension
    {
        /// <summary>
        /// Shared fallback account given to any user whose account cannot be matched. The same
        /// instance is reused across calls and users, so any change to its fields would show up for
        /// every user it was assigned to.
        /// </summary>
        private readonly AccountValue accountDeletedCode = new AccountValue("", "Other");
        /// <summary>
        /// Resolved on first use and exposed through Logger, which the user and merge paths log
        /// through.
        /// </summary>
        private readonly Lazy<ILogger<DeviceUsersManagementWorkerService>> log =
            IoC.Instance().GetLazy<ILogger<DeviceUsersManagementWorkerService>>();
        /// <summary>
        /// Like fileStorage and localizer below, this is resolved only when the matching property
        /// is first read, so building the service does not need these registrations to be ready.
        /// </summary>
        private readonly Lazy<IDeviceUsersDataAccess> lazyDataAccess = IoC.Instance().GetLazy<IDeviceUsersDataAccess>();
        private readonly Lazy<IFileStorage> fileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private readonly Lazy<ILocalizer> localizer = IoC.Instance().GetLazy<ILocalizer>();
        /// <summary>
        /// Resolved when the service is constructed, unlike the lazy fields. Only
        /// SetNetworkGroupAuthorization writes through it.
        /// </summary>
        private readonly ILogger<DeviceUsersManagementWorkerService> logger = IoC.Instance().Get<ILogger<DeviceUsersManagementWorkerService>>();
        protected IDeviceUsersDataAccess dataAccess => lazyDataAccess.Value;
        private IFileStorage FileStorage => fileStorage.Value;
        private ILocalizer Localizer => localizer.Value;

        public ILogger<DeviceUsersManagementWorkerService> Logger => log.Value;

        /// <summary>
        /// Label placed at the front of the language and default-screen choice lists, and written
        /// into exported users whose language or default operation follows the device setting.
        /// </summary>
        private const string exportUserSettingsLabel = "Use device setting";
        /// <summary>
        /// Turns a numeric device property id into a localization key; for example, 10114 gives
        /// "LBL_DEVICE_SETTINGS_PROPERTY_10114".
        /// </summary>
        private const string devicePropertyLabelFormat = "LBL_DEVICE_SETTINGS_PROPERTY_{0}";
        /// <summary>
        /// Device property read in GetDeviceUserModelConstrains to tell whether the device
        /// authenticates through OAuth2.
        /// </summary>
        private const int deviceAuthenticationOAuthPropertyId = 10114;
        private bool hasNetworkGroupSubOperation;
        /// <summary>
        /// Friendly name given to every stored export file, so each export carries the same name
        /// and is told apart only by its storage identifier.
        /// </summary>
        private const string exportUserFileName = "export_device_users.csv";

        public bool HasNetworkGroupSubOperation
        {
            get => hasNetworkGroupSubOperation;
            set => hasNetworkGroupSubOperation = value;
        }

        /// <summary>
        /// PrepareUsers must run before the mapper so that account names and ids are already
        /// resolved when device users are built. ReplaceDeviceUsers then swaps out the whole stored
        /// list for deviceId rather than merging into it.
        /// </summary>
        public void GetAndSaveUserList(IUserController userController, string deviceId)
        {
            UserListValue userListValue = userController.GetUserList();
            UserModel userModel = userController.GetUserModel();
            userListValue.Users = PrepareUsers(userController, userListValue, userModel);
            var newDeviceUserList = DeviceUserMapper.ConvertToDeviceUsers(userListValue, userModel, userController.IsIdCardActivated, Logger);

            dataAccess.ReplaceDeviceUsers(newDeviceUserList, deviceId);
        }

        /// <summary>
        /// Starts from the defaults the helper builds from the account list and user model, then
        /// overwrites them with live values read from the device. The device controller is queried
        /// only when the model supports OAuth2.
        /// </summary>
        public DeviceUserConstrains GetDeviceUserModelConstrains(IUserController userController, string deviceId)
        {
            UserModel userModel = userController.GetUserModel();
            List<AccountValue> accountList = GetAccountCodes(userController);

            DeviceUserConstrains userConstraints = DeviceUserConstainsHelper.GetDefault(accountList, userModel, true);

            // The adaptor parameters are looked up for every call but used only by the OAuth2
            // branch below.
            var deviceInfo = GetAddaptorsParams(deviceId);
            if (userConstraints.IsOAuth2Supported)
            {
                var deviceController = DeviceController.GetController(deviceInfo);
                if (deviceController != null)
                {
                    // The cast gives null when the property result is not a RequestResult. A null
                    // result, an error or a missing string value leaves IsOAuth2Enabled as
                    // GetDefault set it.
                    var result = deviceController.GetProperty(deviceAuthenticationOAuthPropertyId) as RequestResult;
                    if (result != null && !result.isError() && result.StringValue != null)
                    {
                        // Case-sensitive exact match, so "oauth2" or "OAuth2 " counts as not
                        // enabled.
                        userConstraints.IsOAuth2Enabled = result.StringValue.Equals("OAuth2");
                    }
                }
            }

            userConstraints.DefaultLanguage = userController.GetDefaultLanguage();
            userConstraints.DefaultScreen = userController.GetDefaultScreen();
            userConstraints.DefaultScreenForFavAppl = userController.GetDefaultScreenForFavAppl();
            userConstraints.DefaultScreenForSendFax = userController.GetDefaultScreenForSendFax();
            userConstraints.SupportFaxTxByDevice = userController.IsFaxBoardInstalled;
            userConstraints.SupportFaxMemoryReception = userController.GetSupportFaxMemoryRx();
            userConstraints.IsCloudAccessModeOn = userController.GetCloudAccessMode();
            userConstraints.IsIdCardActivated = userController.IsIdCardActivated;
            // Storing in a box is offered when either a fax board or a hard disk is present.
            userConstraints.SupportStoreInBoxByDevice = userController.IsFaxBoardInstalled || userController.SupportHardDisk;

            if (userConstraints.IsAllLanguagesSupported)
            {
                userConstraints.AllLanguagesList = userController.AllLanguages;
                if (userConstraints.IsLanguageUseDeviceSettingSupported)
                {
                    // For example, ["English", "German"] becomes ["Use device setting", "English",
                    // "German"], so the device-setting choice always comes first.
                    userConstraints.AllLanguagesList = userConstraints.AllLanguagesList.Prepend(exportUserSettingsLabel).ToList();
                }
            }

            if (userConstraints.IsDefaultScreenSupported)
            {
                userConstraints.DefaultScreenList = userController.AllOperations;
                if (userConstraints.IsDefaultScreenUseDeviceSettingSupported)
                {
                    userConstraints.DefaultScreenList = userConstraints.DefaultScreenList.Prepend(exportUserSettingsLabel).ToList();
                }
            }

            userConstraints.IsAccountIdSupported = userModel.IsAccountIdSupported();
            userConstraints.IsAccountNameSupported = userModel.IsAccountCodeSupported();
            if (userConstraints.IsAccountNameSupported)
            {
                // Replaces the "Other" entry with an empty-code "Other" account. GetAccountCodes
                // supplies an "Other" entry when the device call fails. If the device list has
                // none, FindIndex returns -1 and the indexer throws ArgumentOutOfRangeException.
                var indexToReplace = accountList.FindIndex(x => x.Code.Equals("Other"));
                accountList[indexToReplace] = new AccountValue("", "Other");
            }

            return userConstraints;
        }
        /// <summary>
        /// A null model, or a preference none of the cases match, returns the initial SubmitStarted
        /// result with no details.
        /// </summary>
        public MergeOperationResults Submit(IUserController userController, SubmitUserModel model, MergePreference mergePreference)
        {
            MergeOperationResults operationResults = new MergeOperationResults(SubmitOperationTypeResult.SubmitStarted);
            if (model == null)
            {
                return operationResults;
            }

            try
            {
                // Each case builds and returns its own result object. If a case throws, that
                // object is never assigned, so the caller receives the initial object instead.
                switch (mergePreference)
                {
                    case MergePreference.DefaultMerge:
                        operationResults = DefaultMerge(userController, model);
                        break;

                    case MergePreference.FullOverwriteMerge:
                        operationResults = FullOverwriteMerge(userController, model);
                        break;

                    case MergePreference.ReplacementDefaultMerge:
                        operationResults = ReplacementDefaultMerge(userController, model);
                        break;

                    default:
                        break;
                }
            }
            catch (UserControllerException ex)
            {
                Logger.LogError($"Submit(mergePreference: {mergePreference}) has failed. UserException {ex}");
                // A user-controller failure is kept as an error entry on the returned result.
                operationResults.Add(ex.Error);
            }
            catch (Exception ex)
            {
                // Any other exception is only logged, and the caller gets the result with no error
                // entry.
                Logger.LogError($"Submit(mergePreference: {mergePreference}) has failed. Exception {ex}");
            }

            return operationResults;
        }

        /// <summary>
        /// Devices report the account code in UserAccountCode. Here each user's code is looked up
        /// by account Code; the account's Name is written into UserAccountCode and its Code into
        /// UserAccountId. Users without a match get the shared fallback account.
        /// </summary>
        private List<UserValueFull> PrepareUsers(IUserController userController, UserListValue userListValue, UserModel userModel)
        {
            List<UserValueFull> result = new List<UserValueFull>();

            // PrepareAccountList swaps null codes and names for empty strings, so the Equals calls
            // on them below cannot throw NullReferenceException.
            List<AccountValue> accountList = PrepareAccountList(GetAccountCodes(userController));
            if (userModel.IsAccountCodeSupported())
            {
                // The "Other" entry becomes the shared fallback, so users on "Other" end up with
                // the same values as users whose code matches nothing.
                var indexToReplace = accountList.FindIndex(x => x.Code.Equals("Other"));
                accountList[indexToReplace] = accountDeletedCode;
            }

            foreach (var user in userListValue.Users)
            {
                AccountValue accountValue = new AccountValue();
                // SingleOrDefault throws InvalidOperationException if two device accounts share a
                // code. A user whose code is absent from the list falls through to the fallback.
                accountValue = accountList.SingleOrDefault(x => x.Code.Equals(user.UserAccountCode)) ?? accountDeletedCode;
                if (accountValue != null)
                {
                    user.UserAccountCode = accountValue.Name;
                    user.UserAccountId = accountValue.Code;
                }
                // After mapping, an account name of "N/A" is shown as no account.
                if (user.UserAccountCode.Equals("N/A"))
                {
                    user.UserAccountCode = "";
                }

                result.Add(user);
            }

            return result;
        }

        /// <summary>
        /// Resolves the account for each user about to be added, in priority order: an id matched
        /// against account Code, then a name matched against account Name, then the fallback. For
        /// example, a user with no id and the name "Sales" takes the first account named "Sales";
        /// if there is none, the user gets the fallback.
        /// </summary>
        private List<UserValue> PrepareNewUsers(IUserController userController, List<UserValue> newUsers)
        {
            List<UserValue> result = new List<UserValue>();

            List<AccountValue> accountList = PrepareAccountList(GetAccountCodes(userController));

            foreach (var user in newUsers)
            {
                AccountValue accountValue = new AccountValue();

                if (!string.IsNullOrEmpty(user.UserAccountId))
                {
                    // Duplicate codes make SingleOrDefault throw, while duplicate names below are
                    // tolerated by FirstOrDefault, which takes the first.
                    accountValue = accountList.SingleOrDefault(x => x.Code.Equals(user.UserAccountId)) ?? accountDeletedCode;
                }
                else if (!string.IsNullOrEmpty(user.UserAccountCode))
                {
                    accountValue = accountList.FirstOrDefault(x => x.Name.Equals(user.UserAccountCode)) ?? accountDeletedCode;
                }
                else
                {
                    accountValue = accountDeletedCode;
                }
                // Both fields are overwritten from the chosen account, so the device receives a
                // matching name and id pair.
                user.UserAccountCode = accountValue.Name;
                user.UserAccountId = accountValue.Code;

                result.Add(user);
            }

            return result;
        }

        /// <summary>
        /// Only the account id decides the account here; any name the caller supplied is replaced.
        /// An empty id or an id of "Other" maps straight to the fallback. The changes are written
        /// to a new UserValue built from the input, and that new value is returned.
        /// </summary>
        private UserValue PrepareEditUser(IUserController userController, UserValue editUser)
        {
            var editedUser = new UserValue(editUser);
            AccountValue accountValue = new AccountValue();
            List<AccountValue> accountList = PrepareAccountList(GetAccountCodes(userController));

            if (!string.IsNullOrEmpty(editedUser.UserAccountId) && !editedUser.UserAccountId.Equals("Other"))
            {
                accountValue = accountList.SingleOrDefault(x => x.Code.Equals(editedUser.UserAccountId)) ?? accountDeletedCode;
            }
            else
            {
                accountValue = accountDeletedCode;
            }

            editedUser.UserAccountCode = accountValue.Name;
            editedUser.UserAccountId = accountValue.Code;

            return editedUser;
        }

        /// <summary>
        /// Changes null or empty codes and names to "" on the account objects themselves, not on
        /// copies, and returns a new list holding those same objects.
        /// </summary>
        private List<AccountValue> PrepareAccountList(List<AccountValue> accountList)
        {
            List<AccountValue> result = new List<AccountValue>();

            foreach (AccountValue acc in accountList)
            {
                if (String.IsNullOrEmpty(acc.Code))
                {
                    acc.Code = "";
                }
                if (String.IsNullOrEmpty(acc.Name))
                {
                    acc.Name = "";
                }

                result.Add(acc);
            }

            return result;
        }

        /// <summary>
        /// Applies the three parts of a submit in a fixed order: deletes, then adds or updates,
        /// then edits. All three record into one result. Each step returns at once when its list is
        /// null or empty.
        /// </summary>
        private MergeOperationResults DefaultMerge(IUserController userController, SubmitUserModel usersToMerge)
        {
            MergeOperationResults operationResults = new MergeOperationResults(SubmitOperationTypeResult.SubmitStarted);

            DefaultMergeDeleteUser(operationResults, userController, usersToMerge.DeleteUsers);
            DefaultMergeAddOrUpdateUser(operationResults, userController, usersToMerge.NewUsers);
            DefaultMergeEditUser(operationResults, userController, usersToMerge.EditUser);

            return operationResults;
        }

        /// <summary>
        /// Sends one EditUser call per user and records one detail per user. The detail is named by
        /// the new login when the user was renamed, otherwise by the current login.
        /// </summary>
        private void DefaultMergeEditUser(MergeOperationResults operationResults, IUserController userController, List<EditDeviceUser> editUsers)
        {
            Logger.LogDebug("DefaultMerge() start editing of users");

            if (editUsers.IsNullOrEmpty())
            {
                return;
            }

            // The user model is read once and used for every user in the batch.
            var userModel = userController.GetUserModel();
            foreach (var user in editUsers)
            {
                UserValue userValue = DeviceUserMapper.ConvertToUserValue(user, userModel);
                // PrepareEditUser resolves the account from the id alone before the device sees
                // the user.
                var editUserResult = userController.EditUser(PrepareEditUser(userController, userValue));
                SubOperationDetailedJSONResult subResult = new SubOperationDetailedJSONResult
                {
                    Type = SubOperationType.DeviceUserUpdate,
                    Name = user.UserNewLogin == null ? user.UserLogin : user.UserNewLogin,
                    Result = MergeOperationResults.GetOperationStatus(editUserResult),
                    Reason = editUserResult
                };
                operationResults.AddOperationDetail(subResult);
            }
        }

        /// <summary>
        /// Sends all new users in a single AddOrUpdateUser call and records every outcome as a
        /// create, whether the device added or updated the user.
        /// </summary>
        private void DefaultMergeAddOrUpdateUser(MergeOperationResults operationResults, IUserController userController, List<EditDeviceUser> newUsers)
        {
            Logger.LogDebug("DefaultMerge() start adding new users");

            if (newUsers.IsNullOrEmpty())
            {
                return;
            }

            UserModel userModel = userController.GetUserModel();
            var users = DeviceUserMapper.ConvertToUserValues(newUsers, userModel, true);
            UserValue[] usersToAdd;

            // Accounts are resolved only on models that support account codes. Otherwise the
            // mapped values go to the device as they are.
            if (userModel.IsAccountCodeSupported())
            {
                usersToAdd = PrepareNewUsers(userController, users).ToArray();
            }
            else
            {
                usersToAdd = users.ToArray();
            }

            var addUsersResult = userController.AddOrUpdateUser(usersToAdd);
            operationResults.AddOperationDetail(addUsersResult, SubOperationType.DeviceUserCreate);
        }

        /// <summary>
        /// Removes users one at a time. Each user is identified to the device by login,
        /// authentication type and domain name only.
        /// </summary>
        private void DefaultMergeDeleteUser(MergeOperationResults operationResults, IUserController userController, List<DeviceUser> users)
        {
            Logger.LogDebug("DefaultMerge() start removing of users");

            if (users.IsNullOrEmpty())
            {
                return;
            }

            foreach (DeviceUser user in users)
            {
                var removeUserOperationResult = userController.RemoveUser(new UserValue
                {
                    UserLogin = user.UserLogin,
                    UserAuthType = user.UserAuthType,
                    UserDomainName = user.UserDomainName
                });

                SubOperationDetailedJSONResult subResult = new SubOperationDetailedJSONResult
                {
                    Type = SubOperationType.DeviceUserDelete,
                    Name = user.UserLogin,
                    Result = MergeOperationResults.GetOperationStatus(removeUserOperationResult),
                    Reason = removeUserOperationResult
                };
                operationResults.AddOperationDetail(subResult);
            }
        }

        /// <summary>
        /// Replaces every user on the device with the submitted new users; deletes and edits in the
        /// model are ignored.
        /// </summary>
        private MergeOperationResults FullOverwriteMerge(IUserController userController, SubmitUserModel usersToOverwrite)
        {
            Logger.LogDebug("FullOverwriteMerge() starts");
            MergeOperationResults operationResults = new MergeOperationResults(SubmitOperationTypeResult.SubmitStarted);

            // An empty or missing new-user list returns before ClearUsers, so a submit with no
            // users never empties the device.
            if (usersToOverwrite.NewUsers.IsNullOrEmpty())
            {
                return operationResults;
            }

            Logger.LogDebug("FullOverwriteMerge() ClearUsers");
            // Once this runs, the existing users are gone even if the add below throws. The
            // exception then reaches Submit's catch.
            userController.ClearUsers();

            UserModel userModel = userController.GetUserModel();
            var users = DeviceUserMapper.ConvertToUserValues(usersToOverwrite.NewUsers, userModel, true);
            UserValue[] usersToAdd;

            if (userModel.IsAccountCodeSupported())
            {
                usersToAdd = PrepareNewUsers(userController, users).ToArray();
            }
            else
            {
                usersToAdd = users.ToArray();
            }

            Logger.LogDebug("FullOverwriteMerge() AddOrUpdateUser");
            var addUsersResult = userController.AddOrUpdateUser(usersToAdd);
            operationResults.AddOperationDetail(addUsersResult, SubOperationType.DeviceUserCreate);

            return operationResults;
        }

        /// <summary>
        /// Adds or updates the submitted users and leaves every other user on the device in place.
        /// Deletes and edits in the model are not applied.
        /// </summary>
        private MergeOperationResults ReplacementDefaultMerge(IUserController userController, SubmitUserModel usersToAdd)
        {
            MergeOperationResults operationResults = new MergeOperationResults(SubmitOperationTypeResult.SubmitStarted);

            if (usersToAdd.NewUsers.IsNullOrEmpty())
            {
                return operationResults;
            }

            Logger.LogDebug("Submit start add new users");

            UserModel userModel = userController.GetUserModel();
            var users = DeviceUserMapper.ConvertToUserValues(usersToAdd.NewUsers, userModel, true);
            UserValue[] usersAdded;

            if (userModel.IsAccountCodeSupported())
            {
                usersAdded = PrepareNewUsers(userController, users).ToArray();
            }
            else
            {
                usersAdded = users.ToArray();
            }

            var operationResult = userController.AddOrUpdateUser(usersAdded);

            // Each per-user outcome is recorded as an update or a create according to what the
            // device reported for that user.
            foreach (var userOperationResult in operationResult)
            {
                operationResults.AddOperationDetail(userOperationResult,
                    userOperationResult.IsUpdateUser ? SubOperationType.DeviceUserUpdate : SubOperationType.DeviceUserCreate);
            }

            return operationResults;
        }

        /// <summary>
        /// Any exception from the device yields a one-entry list holding an "Other" account. That
        /// keeps the callers' lookups for an "Other" entry from failing when the device cannot list
        /// its accounts.
        /// </summary>
        public List<AccountValue> GetAccountCodes(IUserController userController)
        {
            try
            {
                return userController.GetAccountCodes();
            }
            catch
            {
                var result = new List<AccountValue>();
                var item = new AccountValue("Other", "Other");
                result.Add(item);
                return result;
            }
        }

        /// <summary>
        /// Applies account lockout and password policy settings through device properties, then
        /// device authentication and group authorization. All outcomes are collected as localized
        /// details on one result. The result is marked SubmitSucceeded; a failure of a single
        /// setting shows only in its detail. Null settings or capabilities throw before the device
        /// is contacted.
        /// </summary>
        public MergeOperationResults SetAuthenticationSettings(IDeviceController controller, Lazy<IPACController> groupController, DeviceAdaptorParams adaptorParams,
            SubmitAuthenticationSettings settings, SupportedUserAuthenticationSettings capabilities)
        {
            if (settings == null) throw new ArgumentNullException(nameof(settings));
            if (capabilities == null) throw new ArgumentNullException(nameof(capabilities));

            var total = new List<DeviceSettingSetResult<int, OperationStatusInfo>>();

            var soapParams = new AdaptorParams(adaptorParams);
            soapParams.AdaptorSoapParams.SetFeatureList(adaptorParams.GetModelName());
            var loginController = LoginController.GetLoginController(soapParams, adaptorParams.GetModelName(), string.Empty);
            // Lazy makes the login happen at most once. It happens only if a supported section is
            // present and needs it, so unsupported or absent sections never log in.
            Lazy<bool> logged = new Lazy<bool>(() => loginController.Login(LoginController.LoginLevel.SystemAdmin, LoginController.LoginLevel.SystemAdmin));

            // For each section, an unsupported option marks every setting OptionNotSupported, and
            // a failed login marks every setting DeviceAuthorizationFailed. Only otherwise are the
            // values written.
            if (settings.AccountLockoutSettings != null)
            {
                var converter = new AccountLockoutExtractor(controller, adaptorParams.IpAddress);
                if (!capabilities.IsAccountLockoutSupported)
                {
                    total = converter.CreateErrorResult(settings.AccountLockoutSettings, OperationStatusInfo.OptionNotSupported);

                }
                else if (!logged.Value)
                {
                    total = converter.CreateErrorResult(settings.AccountLockoutSettings, OperationStatusInfo.DeviceAuthorizationFailed);
                }
                else
                {
                    total = converter.SetProperty(settings.AccountLockoutSettings);
                }
            }

            if (settings.PasswordPolicySettings != null)
            {
                var converter = new PasswordPolicyExtractor(controller, adaptorParams.IpAddress);

                List<DeviceSettingSetResult<int, OperationStatusInfo>> setResults;
                if (!capabilities.IsPasswordPolicySupported)
                {
                    setResults = converter.CreateErrorResult(settings.PasswordPolicySettings, OperationStatusInfo.OptionNotSupported);

                }
                else if (!logged.Value)
                {
                    setResults = converter.CreateErrorResult(settings.PasswordPolicySettings, OperationStatusInfo.DeviceAuthorizationFailed);
                }
                else
                {
                    setResults = converter.SetProperty(settings.PasswordPolicySettings);
                }

                // Password policy outcomes are appended after the lockout outcomes. If only
                // password policy was sent, they are appended to the empty starting list.
                total = total.Concat(setResults).ToList();
            }

            MergeOperationResults result = new MergeOperationResults(SubmitOperationTypeResult.SubmitSucceeded);

            // Property outcomes are labelled by id; for example, id 10114 gets the key
            // "LBL_DEVICE_SETTINGS_PROPERTY_10114", which is then localized.
            Add(result, total, x => string.Format(devicePropertyLabelFormat, x));

            SetNetworkGroupDeviceAuthentication(groupController, adaptorParams, settings, capabilities, result);

            return result;
        }

        /// <summary>
        /// Does nothing without device authentication settings. Otherwise the settings are
        /// converted into a device security value and their outcomes are recorded. When
        /// GroupAuthorization carries a value, it is set as a separate step.
        /// </summary>
        private void SetNetworkGroupDeviceAuthentication(Lazy<IPACController> groupController,
            DeviceAdaptorParams adaptorParams, SubmitAuthenticationSettings settings, SupportedUserAuthenticationSettings capabilities,
            MergeOperationResults result)
        {
            if (settings.DeviceAuthenticationSettings == null)
                return;

            var converter = new AuthenticationSettingsConverter();
            var value = converter.Convert(settings.DeviceAuthenticationSettings);
            List<DeviceSettingSetResult<SecurityValueSettings, OperationStatusInfo>> total = null;
            // Without general authentication capabilities, every converted setting is reported
            // OptionNotSupported and the device is not contacted.
            if (capabilities.GeneralAuthenticationSettingsCapabilities == null)
            {
                total = value.GetDeviceSettingSetResult(OperationStatusInfo.OptionNotSupported);
            }
            else
            {
                try
                {
                    var controllerAuth = NetworkGroupWorkerService.GetAuthenticationSettingsController(adaptorParams);
                    // Run before SetSettingsValue because it changes value in place: a disallowed
                    // PIN login is cleared and a disallowed authentication type becomes Off. The
                    // device therefore never receives those values, and the changes are reported
                    // as ValueNotUsed.
                    var validationResults = GetPermittedValueSettings(controllerAuth, value);

                    Add(result, validationResults, x => GetLabelKey(x));
                    // Device statuses map as follows: Failed becomes ExecutionFailed,
                    // FormattingCompleted becomes IgnoredFormattingCompleted, and every other
                    // status becomes None.
                    total =
                        controllerAuth.SetSettingsValue(value)
                            .Select(
                                x =>
                                    new DeviceSettingSetResult<SecurityValueSettings, OperationStatusInfo>()
                                    {
                                        Id = x.Id,
                                        Value = x.Value,
                                        Result = x.Result == DeviceSettingSetStatus.Failed ? OperationStatusInfo.ExecutionFailed :
                                        x.Result == DeviceSettingSetStatus.FormattingCompleted ? OperationStatusInfo.IgnoredFormattingCompleted :
                                        OperationStatusInfo.None
                                    }).ToList();
                }
                catch (PACControllerException ex)
                {
                    // A controller error code is translated into one status applied to every
                    // setting. Validation outcomes already added stay in the result. Exceptions of
                    // other types are not caught here and reach the caller.
                    OperationStatusInfo status = NetworkGroupErrorStatusMap.GetInstance().GetOperationStatus(ex.ErrorCode);
                    total = value.GetDeviceSettingSetResult(status);
                }
            }

            Add(result, total, x => GetLabelKey(x));
            // Runs whether the settings above succeeded or failed.
            if (settings.DeviceAuthenticationSettings.GroupAuthorization.HasValue)
            {
                var groupAuthResult = SetNetworkGroupAuthorization(groupController, settings.DeviceAuthenticationSettings.GroupAuthorization.Value);
                result.AddOperationDetail(groupAuthResult);
            }
        }

        /// <summary>
        /// Maps a security setting to its localization key. The dictionary is built on every call.
        /// A setting with no entry falls back to its enum name, which is then passed on as the key.
        /// </summary>
        private static string GetLabelKey(SecurityValueSettings option)
        {
            var result = new Dictionary<SecurityValueSettings, string>
            {
                { SecurityValueSettings.AuthenticationType, "LBL_AUTHENTICATION_AUTHENTICATION-TYPE" },
                { SecurityValueSettings.DomainName, "LBL_AUTHENTICATION_DOMAIN-NAME" },
                { SecurityValueSettings.DomainNamesList, "LBL_AUTHENTICATION_DOMAIN-NAMES-LIST" },
                { SecurityValueSettings.EmailAddress, "LBL_AUTHENTICATION_MAIL-ADDRESS" },
                { SecurityValueSettings.IsICCardActivated, "LBL_AUTHENTICATION_ID-CARD-LOGIN" },
                { SecurityValueSettings.KeyboardLogin, "LBL_AUTHENTICATION_ALLOW-KEYBOARD-LOGIN" },
                { SecurityValueSettings.AdditionalAuthenticationSetting, "LBL_DEVICE_SETTINGS_PROPERTY_10300" },
                { SecurityValueSettings.AddtionalAuthenticationSetting2, "LBL_DEVICE_SETTINGS_PROPERTY_10169" },
                { SecurityValueSettings.AuthenticationLogin, "LBL_DEVICE_SETTINGS_PROPERTY_10162" },
                { SecurityValueSettings.CardLogin, "LBL_DEVICE_SETTINGS_PROPERTY_10161" },
                { SecurityValueSettings.LocalAuthorization, "LBL_AUTHENTICATION_LOCAL-AUTHORIZATION" },
                { SecurityValueSettings.GuestAuthorization, "LBL_AUTHENTICATION_GUEST-AUTHORIZATION" },
                { SecurityValueSettings.Name1, "LBL_AUTHENTICATION_NAME-1" },
                { SecurityValueSettings.Name2, "LBL_AUTHENTICATION_NAME-2" },
                { SecurityValueSettings.ObtainNetworkUserProperty,"LBL_AUTHENTICATION_OBTAIN-NETWORK-USER-PROPERTIES" },
                { SecurityValueSettings.PasswordLogin, "LBL_AUTHENTICATION_PASSWORD-LOGIN" },
                { SecurityValueSettings.PermitUnknownJob, "LBL_AUTHENTICATION_PERMIT-UNKWNOWN-JOB" },
                { SecurityValueSettings.PinLogin, "OPT-AUTHENTICATION_PASSWORD-UsePIN" },
                { SecurityValueSettings.PortNumber, "str_lbl_port-number" },
                { SecurityValueSettings.LoginOperation, "LBL_DEVICE_SETTINGS_PROPERTY_10163" },
                { SecurityValueSettings.ServerName, "LBL_AUTHENTICATION_SERVER-NAME" },
                { SecurityValueSettings.ServerType, "LBL_AUTHENTICATION_SERVER-TYPE" },
                { SecurityValueSettings.SimpleLogin, "LBL_AUTHENTICATION_SIMPLE-LOGIN" },
                { SecurityValueSettings.DomainServerConf, "LBL_AUTHENTICATION_DOMAIN-SERVER-CONFIGURATION" },
                { SecurityValueSettings.AuthServer1, "LBL_AUTHENTICATION_AUTHENTICATION-SERVER-1" },
                { SecurityValueSettings.AuthServer2, "LBL_AUTHENTICATION_AUTHENTICATION-SERVER-2" },
                { SecurityValueSettings.DisplayListLogin, "LBL_AUTHENTICATION_DISPLAY-LIST-LOGIN" },
                { SecurityValueSettings.AuthStatusAfterPrint, "LBL_AUTHENTICATION_LOGOUT-AFTER-PRINTING" },
                { SecurityValueSettings.SkipPinInputScreen, "LBL_AUTHENTICATION_SKIP-PIN-COPIES-CONFIRMATION" },
                { SecurityValueSettings.GiveLocalUserAuthority, "LBL_AUTHENTICATION_GIVE-LOCAL-USER-AUTHORITY" },
                { SecurityValueSettings.UserFullActon, "LBL_AUTHENTICATION_USER-FULL-ACTON" },
                { SecurityValueSettings.AuthorityWhenOffline, "LBL_AUTHENTICATION_AUTHORITY-WHEN-OFFLINE" },
                { SecurityValueSettings.ExpirationDateLimit, "LBL_AUTHENTICATION_EXPIRATION-DATE-LIMIT" },

                // NetworkGroup
                { SecurityValueSettings.PermitPrintBlackAndWhite, "LBL_NETWORK-GROUPS-FORM_PRINT" },
                { SecurityValueSettings.PermitPrintFullColor, "LBL_NETWORK-GROUPS-FORM_PRINT-COL" },
                { SecurityValueSettings.PermitCopyBlackAndWhite, "LBL_NETWORK-GROUPS-FORM_COPY" },
                { SecurityValueSettings.PermitCopySingleColor, "LBL_NETWORK-GROUPS-FORM_COPY-COL" },
                { SecurityValueSettings.PermitCopyFullColor, "LBL_NETWORK-GROUPS-FORM_COPY-FULL-COL" },
                { SecurityValueSettings.PermitSend, "LBL_NETWORK-GROUPS-FORM_SEND" },
                { SecurityValueSettings.PermitFaxSend, "LBL_NETWORK-GROUPS-FORM_FAX-TX" },
                { SecurityValueSettings.PermitStoringInBox, "LBL_NETWORK-GROUPS-FORM_STORING-IN-BOX" },
                { SecurityValueSettings.PermitStoringInMemory, "LBL_NETWORK-GROUPS-FORM_STORING-IN-MEMORY" },
                { SecurityValueSettings.PermitCopyPrintDuplex, "LBL_NETWORK-GROUPS-FORM_DUPLEX" },
                { SecurityValueSettings.PermitCopyPrintCombine, "LBL_NETWORK-GROUPS-FORM_COMBINE" },
                { SecurityValueSettings.PermitCopyPrintEcoPrint, "LBL_NETWORK-GROUPS-FORM_ECOPRINT" },

                // Permission Setting table Guest User Authorization
                { SecurityValueSettings.GuestPermitPrintBlackAndWhite, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_PRINT" },
                { SecurityValueSettings.GuestPermitPrintFullColor, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_PRINT-COL" },
                { SecurityValueSettings.GuestPermitCopyBlackAndWhite, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_COPY" },
                { SecurityValueSettings.GuestPermitCopySingleColor, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_COPY-COL" },
                { SecurityValueSettings.GuestPermitCopyFullColor, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_COPY-FULL-COL" },
                { SecurityValueSettings.GuestPermitSend, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_SEND" },
                { SecurityValueSettings.GuestPermitFaxSend, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_FAX-TX" },
                { SecurityValueSettings.GuestPermitStoringInBox, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_STORING-IN-BOX" },
                { SecurityValueSettings.GuestPermitStoringInMemory, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_STORING-IN-MEMORY" },
                { SecurityValueSettings.GuestPermitCopyPrintDuplex, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_DUPLEX" },
                { SecurityValueSettings.GuestPermitCopyPrintCombine, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_COMBINE" },
                { SecurityValueSettings.GuestPermitCopyPrintEcoPrint, "LBL_AUTHENTICATION_GUESTAUTHDEFAULTS_ECOPRINT" },
            };

            string value;
            if (!result.TryGetValue(option, out value))
            {
                value = option.ToString();
            }

            return value;
        }

        /// <summary>
        /// Turns a raw setting value into display text. Boolean text, matched case-insensitively by
        /// bool.TryParse (for example "True" or "false"), becomes the localized on or off text.
        /// Known device tokens are matched case-sensitively through the table, so "Logout" shows as
        /// on and "Keep_Login" as off. Null and unknown values are returned unchanged.
        /// </summary>
        private static string GetValue(ILanguageLocalizer localizer, string value)
        {
            bool boolValue;
            if (bool.TryParse(value, out boolValue))
            {
                return localizer.Localize(boolValue ? "str_lbl_on" : "str_lbl_off");
            }

            var result = new Dictionary<string, string>
            {
                { "ON", "str_lbl_on"},
                { "OFF", "str_lbl_off"},
                { "USE_PIN", "OPT-AUTHENTICATION_PASSWORD-UsePIN"},
                { "USE_PASSWORD", "OPT-AUTHENTICATION_PASSWORD-UsePassword"},
                { "Net_Kerberos", "LBL_AUTHENTICATION_SERVER-TYPE_NETKERBEROS"},
                { "Net_NTLM", "LBL_AUTHENTICATION_SERVER-TYPE_NETNTLM"},
                { "Account_Agency", "LBL_AUTHENTICATION_SERVER-TYPE_ACCOUNTAGENCY"},
                { "Permit_2_1_and_4_1_only", "LBL_AUTHENTICATION_LOCALAUTHDEFAULTS_PERMIT2INONEAND4INONEONLY"},
                { "Permit_4_1_only", "LBL_AUTHENTICATION_LOCALAUTHDEFAULTS_PERMIT4INONEONLY"},
                { "Only_Use_Duplex", "LBL_AUTHENTICATION_LOCALAUTHDEFAULTS_PERMIT2SIDEDONLY"},
                { "Only_Use_EcoPrint", "LBL_AUTHENTICATION_LOCALAUTHDEFAULTS_PERMITECOPRINTONLY"},
                { "Logout", "str_lbl_on"},
                { "Keep_Login", "str_lbl_off"},
            };

            string keyValue;
            if (value != null && result.TryGetValue(value, out keyValue))
            {
                return localizer.Localize(keyValue);
            }

            return value;
        }

        /// <summary>
        /// Checks the requested values against what the device model allows and changes the request
        /// in place. For example, PasswordLogin set to LocalAuthenticationPin on a device with
        /// AllowPinLogin false adds a PasswordLogin ValueNotUsed entry and sets PasswordLogin to
        /// null. Local or Network authentication the device does not allow becomes Off in the same
        /// way.
        /// </summary>
        private List<DeviceSettingSetResult<SecurityValueSettings, OperationStatusInfo>> GetPermittedValueSettings(
            IAuthenticationSettingsController controller, SecurityValue model)
        {
            var result = new List<DeviceSettingSetResult<SecurityValueSettings, OperationStatusInfo>>();

            var sValue = controller.GetModel();
            if (model.PasswordLogin == ICcardLoginTypes.LocalAuthenticationPin && !sValue.AllowPinLogin)
            {
                result.Add(new DeviceSettingSetResult<SecurityValueSettings, OperationStatusInfo>(SecurityValueSettings.PasswordLogin, model.PasswordLogin.ToString(),
                    OperationStatusInfo.ValueNotUsed));
                model.PasswordLogin = null;
            }

            if ((model.AuthenticationType == AuthenticationType.Local && !sValue.AllowLocalAuthentication) ||
                (model.AuthenticationType == AuthenticationType.Network && !sValue.AllowNetworkAuthentication))
            {
                result.Add(new DeviceSettingSetResult<SecurityValueSettings, OperationStatusInfo>(SecurityValueSettings.AuthenticationType, model.AuthenticationType.ToString(),
                    OperationStatusInfo.ValueNotUsed));
                model.AuthenticationType = AuthenticationType.Off;
            }

            return result;
        }

        /// <summary>
        /// The detail starts out as a successful sub-operation with no reason and is changed only
        /// on failure. The lazy controller is created on first access inside the try, so a failure
        /// while building it is also caught and reported as Failed.
        /// </summary>
        private SubOperationDetailedJSONResult SetNetworkGroupAuthorization(Lazy<IPACController> controller, bool onOff)
        {
            SubOperationDetailedJSONResult subResult = new SubOperationDetailedJSONResult()
            {
                Type = SubOperationType.DeviceSettingSetStatus,
                Name = "Group authorization",
                Value = onOff ? "On" : "Off",
                Result = OperationStatus.SubOperation,
                Reason = OperationStatusInfo.None
            };
            try
            {
                controller.Value.SetGroupAuthorizationOnOff(onOff);
            }
            catch (PACControllerException ex)
            {
                logger.LogError($"SetNetworkGroupAuthorization({onOff}) has failed. Exception: {ex}");
                // Controller errors keep their specific mapped reason. Other exceptions get the
                // generic Failed reason below.
                subResult.Reason = NetworkGroupErrorStatusMap.GetInstance().GetOperationStatus(ex.ErrorCode);
                subResult.Result = OperationStatus.Failed;
            }
            catch (Exception ex)
            {
                logger.LogError($"SetNetworkGroupAuthorization({onOff}) has failed. Exception: {ex}");
                subResult.Reason = OperationStatusInfo.Failed;
                subResult.Result = OperationStatus.Failed;
            }
            finally
            {
                // Logs the final detail on every path, success or failure.
                logger.LogDebug($"SetNetworkGroupAuthorization({onOff}) returned {subResult}");
            }

            return subResult;
        }

        /// <summary>
        /// Passes straight through to data access and returns its success flag.
        /// </summary>
        public bool InsertOrUpdatePasswordPolicy(string deviceId, PasswordPolicySettings settings)
        {
            return dataAccess.InsertOrUpdatePasswordPolicy(deviceId, settings);
        }

        public bool InsertOrUpdateAccountLockout(string deviceId, AccountLockoutSettings settings)
        {
            return dataAccess.InsertOrUpdateAccountLockout(deviceId, settings);
        }

        /// <summary>
        /// Exports users as a UTF-8 CSV file placed in file storage and returns its storage
        /// identifier. A null request or an empty id list exports every stored user of the device;
        /// otherwise only the listed ids are exported. No users at all gives a DataExportNoData
        /// error and no file.
        /// </summary>
        public OperationExecutionResult ExportDeviceUsers(string deviceId, ExportUsersParams request)
        {
            IEnumerable<EditDeviceUser> users;
            if (request is null || request.UserIds is null || !request.UserIds.Any())
            {
                // Blocks on the asynchronous query until the user list is available.
                users = dataAccess.GetUsers(deviceId).Result;
            }
            else
            {
                users = dataAccess.GetUsers(deviceId, request.UserIds);
            }

            if (users is null || !users.Any())
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.DataExport, OperationStatusInfo.DataExportNoData);
            }

            var deviceInfo = GetDeviceInfo(deviceId);
            var modelInfo = UserController.GetDeviceUserModel(deviceInfo.GetModelName());
            // Fax is treated as installed when the device reports fax firmware.
            bool isFaxInstalled = !string.IsNullOrEmpty(deviceInfo.FaxSystemFirmware);

            var usersValue = DeviceUserMapper.ConvertToUserValues(users.ToList(), modelInfo, false);
            // Labels for device-setting values are rewritten only on models that have both setting
            // fields.
            if (modelInfo.UserDefaultLanguageSetting is not null && modelInfo.UserDefaultSystemUserSetting is not null)
            {
                usersValue.ForEach(TranslateDependentSettingsLabelsToLoginMenu);
            }

            // With no request, the exporter gets the default language value.
            var usersExporter = new UsersExporter(modelInfo, isFaxInstalled, request is null ? default : request.Language);
            var value = usersExporter.Export(usersValue);

            StoreFileResult storedFileResult;
            var csvData = Encoding.UTF8.GetBytes(value);
            // The UTF-8 byte order mark is placed before the CSV bytes so that spreadsheet tools
            // read the file as UTF-8.
            using (var packedFileStream = new MemoryStream(Encoding.UTF8.GetPreamble().Concat(csvData).ToArray()))
            {
                storedFileResult = fileStorage.Value.StoreFile(new FileDescriptor
                {
                    FileStream = packedFileStream,
                    FileType = FileType.UsersFile,
                    FriendlyFileName = exportUserFileName
                }).Result;
            }

            return TaskResultHelper.GetOkResult(SubOperationType.DataExport, storedFileResult.UniqueFileIdentifier);
        }

        /// <summary>
        /// Refresh operations report the error on their own sub operation, with result as its text;
        /// other operations get a failed result without one. retryAllowed false stops the task
        /// manager from retrying.
        /// </summary>
        public OperationExecutionResult GetOperationTypeDependentErrorResult(OperationType operationType, OperationStatusInfo info, string result = null, bool retryAllowed = true)
        {
            OperationExecutionResult errorResult;
            switch (operationType)
            {
                case OperationType.RefreshUserList:
                    errorResult = TaskResultHelper.GetErrorResult(SubOperationType.RefreshUserList, info, result);
                    break;
                // Getting and refreshing network groups both report under the RefreshNetworkGroups
                // sub-operation.
                case OperationType.GetNetworkGroups:
                case OperationType.RefreshNetworkGroups:
                    errorResult = TaskResultHelper.GetErrorResult(SubOperationType.RefreshNetworkGroups, info, result);
                    break;
                default:
                    errorResult = new OperationExecutionResult { Status = OperationExecutionStatus.Failed, StatusInfo = info };
                    break;
            }

            // Applied to every branch, including the plain failure result of the default case.
            errorResult.IgnoreRetrySettings = !retryAllowed;
            return errorResult;
        }

        /// <summary>
        /// Parses an uploaded file into users and returns them serialized to JSON as the data of an
        /// OK result. Nothing is written to the device or the stored list here. The file is fetched
        /// synchronously by its id.
        /// </summary>
        public OperationExecutionResult ImportDeviceUsers(string modelName, ImportUsersParams importParams)
        {
            UserModel userModel = UserController.GetDeviceUserModel(modelName);
            UsersImporter importer = new UsersImporter(userModel, importParams.Language);
            FileEntry fileEntry = FileStorage.RetrieveFile(importParams.Request.FileId).Result;

            List<EditDeviceUser> usersToAdd;
            try
            {
                usersToAdd = importer.ReadUsers(fileEntry.FileStream, importParams.Request.Mapping,
                    importParams.Request.IsFileContainsHeader, userModel);
            }
            catch (VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.Exception.FileInvalidException)
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    IgnoreRetrySettings = true,
                    StatusInfo = OperationStatusInfo.DataImportFileFormatMismatch
                };
            }

            var data = JsonHelpers.Serialize(usersToAdd);
            return TaskResultHelper.GetOkResult(SubOperationType.DataExport, data);
        }

        /// <summary>
        /// Users whose language or default-operation setting is "SYSTEM" (exact, case-sensitive)
        /// export "Use device setting" in that field, the same label offered at the top of the
        /// choice lists.
        /// </summary>
        private static void TranslateDependentSettingsLabelsToLoginMenu(UserValue userValue)
        {
            if (userValue.UserDefaultLanguageSetting == "SYSTEM")
            {
                userValue.UserLanguage = exportUserSettingsLabel;
            }

            if (userValue.UserDefaultSystemUserSetting == "SYSTEM")
            {
                userValue.UserDefaultOperation = exportUserSettingsLabel;
            }
        }

        /// <summary>
        /// Adds one localized detail per setting outcome. The name comes from f(Id), and the value
        /// goes through GetValue. For example, id 10114 with the property format and value "true"
        /// becomes the localized "LBL_DEVICE_SETTINGS_PROPERTY_10114" with the localized on text. A
        /// null or empty list returns before the localizer is fetched.
        /// </summary>
        private void Add<TId>(MergeOperationResults result, List<DeviceSettingSetResult<TId, OperationStatusInfo>> setResult, Func<TId, string> f)
        {
            if (setResult == null || !setResult.Any())
            {
                return;
            }

            var lang = Localizer.Get();

            foreach (DeviceSettingSetResult<TId, OperationStatusInfo> subResult in setResult)
            {
                string settingName = lang.Localize(f(subResult.Id));
                string settingValue = GetValue(lang, subResult.Value);

                result.AddOperationDetail(SubOperationType.DeviceSettingSetStatus,
                    settingName,
                    settingValue, subResult.Result);
            }
        }
    }
}
