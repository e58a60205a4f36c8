/*
 * Serves device user management by turning requests into task-manager tasks and reading their
 * stored results back. Most public methods build a ScheduleTaskRequest through
 * ScheduleTaskRequestHelper and return the task id from the task manager client. Companion methods
 * later fetch a finished task's result by task id and sub-operation type: constraints, parse
 * output or an export file id. User reads come straight from the data access layer, with passwords
 * hidden before they are returned. Constraint lookups start from a model's static UserModel and,
 * when a device id is given, refine it through a live controller built from the device's adaptor
 * params.
 */
#nullable disable

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.DeviceUsers.Services.Abstract;
using VELRITIX.Service.DeviceSettingsCore;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Iteration;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.CSV;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.ZIP;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Communication;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.ErrorMessages.DeviceGeneral;
using OBROVIK.Utility.DomainModel.ErrorMessages.DeviceUsersManagement;
using OBROVIK.Utility.DomainModel.ImportFiles.CSV;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.Service.DeviceUserApplications;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using System;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using System.Security.Claims;
using VELRITIX.Utility.DomainModel.DeviceUsers.DefaultUsers;
using VELRITIX.Utility.DomainModel.DeviceUsers.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Departments;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Folders;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Lifetime;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Roles;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsers.Users;
using VELRITIX.Utility.DomainModel.DeviceUsers.AddressBook;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Service.DeviceUsers.Services
{
	/// <summary>
	/// Holds no mutable state of its own besides the lazy dependency holders, so its methods can be
	/// called in any order; the only coupling between calls is the task id passed from a scheduling
	/// method to a result reader.
	/// </summary>
	public class DeviceUserManagementService : WorkerServiceExtension, IDeviceUserManagementService
    {
        /// <summary>
        /// Every dependency is wrapped in Lazy, so the IoC container is consulted only when a
        /// method first reads .Value, not when the service is constructed.
        /// </summary>
        private readonly System.Lazy<ILogger<DeviceUserManagementService>> _logger =
            IoC.Instance().GetLazy<ILogger<DeviceUserManagementService>>();

        private readonly System.Lazy<IDeviceUsersManagementWorkerService> _deviceUserManagementWorkerService =
            IoC.Instance().GetLazy<IDeviceUsersManagementWorkerService>();

        private readonly System.Lazy<ITaskManagerClient> _taskManagerClient =
            IoC.Instance().GetLazy<ITaskManagerClient>();

        private readonly System.Lazy<IDeviceUsersDataAccess> _deviceUsersDataAccess =
            IoC.Instance().GetLazy<IDeviceUsersDataAccess>();

        private readonly System.Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();

        private readonly System.Lazy<IUserManagementZipService> _userManagementZipService =
            IoC.Instance().GetLazy<IUserManagementZipService>();

        /// <summary>
        /// Used in both directions: it hides passwords on every user read and fills them back into
        /// a submit model before that model is serialized into a task.
        /// </summary>
        private readonly System.Lazy<IDeviceUserPasswordsProtector> _deviceUserPasswordsService = 
            IoC.Instance().GetLazy<IDeviceUserPasswordsProtector>();
        
        /// <summary>
        /// AdaptUserData compares DefaultScreen with these strings through string.Equals, which is
        /// ordinal, so any difference in case or spacing stops a match. The first value is both
        /// substituted as a default screen and prepended to the language and default-screen option
        /// lists.
        /// </summary>
        private const string DeviceUserDefaultScreenUseDeviceSetting = "Use device setting";
        private const string FaxMemoryReceptionBox = "Fax memory RX box";
        private const string CloudAccess = "Cloud access";
        
        /// <summary>
        /// The returned id names a task whose RefreshUserList sub-operation result GetUser later
        /// reads as the device's constraints.
        /// </summary>
        public async Task<int?> CreateRefreshUserListTask(IEnumerable<string> deviceIds, string createdByUserLogin)
        {
            var scheduleTaskRequest = ScheduleTaskRequestHelper.GetForRefreshUser(deviceIds, createdByUserLogin);
            var taskId = await _taskManagerClient.Value.ScheduleTask(scheduleTaskRequest);

            return taskId;
        }

        #region Get edit user methods

        /// <summary>
        /// Passwords are hidden on the same collection that is returned, so this path never hands
        /// stored passwords to callers.
        /// </summary>
        public async Task<IEnumerable<EditDeviceUser>> GetUserList(string deviceId)
        {
            var users = await _deviceUsersDataAccess.Value.GetUsers(deviceId);
            _deviceUserPasswordsService.Value.HideUserPasswords(users);
            return users;
        }

        /// <summary>
        /// An empty or whitespace login means a new user: User stays null, only the constraints are
        /// loaded, and AdaptUserData passes the null through. taskId must name a refresh-user-list
        /// task; when that task has no stored result, Constrains is null.
        /// </summary>
        public async Task<DeviceUserProperties> GetUser(string deviceId, string login, int taskId, string modelName)
        {
            var information = new DeviceUserProperties();

            if (!string.IsNullOrWhiteSpace(login))
            {
                information.User = await _deviceUsersDataAccess.Value.GetUser(deviceId, login);

                _deviceUserPasswordsService.Value.HideUserPasswords(information.User);
            }

            // Constraints have to be loaded before AdaptUserData, because that method uses them to
            // correct the user's default screen.
            information.Constrains = await GetDeviceUserConstrains(taskId);

            information.User = AdaptUserData(information, modelName);

            return information;
        }
        
        /// <summary>
        /// Adjusts a loaded user to the device. Example: if fax memory reception is unsupported and
        /// DefaultScreen is "Fax memory RX box", the screen becomes "Use device setting" when that
        /// option is supported, otherwise the constraints' own DefaultScreen. A "Cloud access"
        /// screen is handled the same way when cloud access mode is off.
        /// </summary>
        private EditDeviceUser AdaptUserData(DeviceUserProperties information, string modelName)
        {
            var userData = information.User;

            if (userData != null)
            {
                // Both screen conditions sit inside the null check on Constrains, so when no
                // constraints were stored the default screen is left as it was.
                if (information.Constrains != null
                    && ((!information.Constrains.SupportFaxMemoryReception && userData.DefaultScreen.Equals(FaxMemoryReceptionBox))
                    || !information.Constrains.IsCloudAccessModeOn && userData.DefaultScreen.Equals(CloudAccess)))
                {
                    userData.DefaultScreen = information.Constrains.IsDefaultScreenUseDeviceSettingSupported
                        ? DeviceUserDefaultScreenUseDeviceSetting
                        : information.Constrains.DefaultScreen;
                }

                // When the model defines an address book mapper, the stored address book name is
                // converted to the model's original name; otherwise the stored value is kept.
                UserModel userModel = UserController.GetDeviceUserModel(modelName);
                if (userModel.AddressBookMapper != null)
                {
                    userData.DefaultAddressBook = userModel.AddressBookMapper.ConvertToOriginalName(userData.DefaultAddressBook);
                }
            }

            return userData;
        }

        /// <summary>
        /// FillPasswords runs before the operations are built, so the serialized task carries the
        /// filled passwords rather than the hidden values returned by reads. The operations use the
        /// default AppendToCurrent merge preference.
        /// </summary>
        public async Task<int?> CreateSubmitTask(IEnumerable<string> deviceIds, SubmitModel submitModel, string createdByUserLogin)
        {
            await _deviceUserPasswordsService.Value.FillPasswords(submitModel, submitModel.ReplicateDeviceId);
            var operations = CreateSubmitOperationsList(submitModel);

            var scheduleTaskRequest = ScheduleTaskRequestHelper.SubmitUserTask(deviceIds, operations, createdByUserLogin,
                submitModel.TaskName);
            var taskId = await _taskManagerClient.Value.ScheduleTask(scheduleTaskRequest);

            return taskId;
        }

        /// <summary>
        /// Refreshes one device for the given operation type, unlike the list refresh above, which
        /// takes many device ids.
        /// </summary>
        public async Task<int?> CreateRefreshSettingsTask(string deviceId, OperationType operationType, string createdByUserLogin)
        {
            var scheduleTaskRequest = ScheduleTaskRequestHelper.CreateRefreshModelTask(deviceId, operationType, createdByUserLogin);
            var taskId = await _taskManagerClient.Value.ScheduleTask(scheduleTaskRequest);

            return taskId;
        }

        /// <summary>
        /// Synchronous read straight from data access; no masking or adaptation is applied to the
        /// result.
        /// </summary>
        public PasswordPolicySettings GetPasswordPolicySettings(string deviceId)
        {
            return _deviceUsersDataAccess.Value.SelectPasswordPolicy(deviceId);
        }

        public AccountLockoutSettings GetLockoutSettings(string deviceId)
        {
            return _deviceUsersDataAccess.Value.SelectAccountLockout(deviceId);
        }

        /// <summary>
        /// Unlike the other schedulers here, this one returns a non-nullable task id.
        /// </summary>
        public async Task<int> ScheduleRefreshNetworkGroupsTask(IEnumerable<string> deviceIds, string createdByUserLogin)
        {
            var scheduleTaskRequest = ScheduleTaskRequestHelper.CreateRefreshNetworkGroups(deviceIds, createdByUserLogin);
            var taskId = await _taskManagerClient.Value.ScheduleTask(scheduleTaskRequest);
            return taskId;
        }

        /// <summary>
        /// Only schedules the export; the file is fetched afterwards through the overload that
        /// takes the returned task id.
        /// </summary>
        public async Task<int> ExportDeviceUser(string deviceId, ExportUsersParams exportParams, string createdByUserLogin)
        {
            var scheduleTaskRequest = ScheduleTaskRequestHelper.CreateExportUsersTask(deviceId, exportParams, createdByUserLogin);
            return await _taskManagerClient.Value.ScheduleTask(scheduleTaskRequest);
        }

        public async Task<Stream> ExportDeviceUser(int taskId)
        {
            // Reads the stored file id from the finished export task (its DataExport sub-operation,
            // which 094's worker writes) and returns that file's stream.
            var fileId = await _taskManagerClient.Value.GetResultForTempOperation(taskId, SubOperationType.DataExport);
            // The caller receives the open stream and owns it; nothing here disposes it.
            var fileEntry = await _fileStorage.Value.RetrieveFile(fileId);
            return fileEntry.FileStream;
        }

        /// <summary>
        /// Always returns a one-element list holding a SubmitDeviceUser operation whose Parameters
        /// is the JSON of the model plus the merge preference. IsTaskEnableForRetryOrEdit
        /// deserializes this same JSON back into SubmitModelParams, so the two must stay
        /// compatible.
        /// </summary>
        public List<Operation> CreateSubmitOperationsList(SubmitModel model, MergePreference mergePreference = MergePreference.AppendToCurrent)
        {
            var requestList = new List<Operation>();

            var submitModelParams = new SubmitModelParams
            {
                SubmitModel = model,
                MergePreference = mergePreference,
            };

            requestList.Add(new Operation
            {
                Type = OperationType.SubmitDeviceUser,
                Parameters = JsonConvert.SerializeObject(submitModelParams)
            });

            return requestList;
        }

        /// <summary>
        /// A null or empty stored result maps to null constraints; anything else is deserialized as
        /// JSON.
        /// </summary>
        private async Task<DeviceUserConstrains> GetDeviceUserConstrains(int taskId)
        {
            string constrainsString =
                await _taskManagerClient.Value.GetResultForTempOperation(taskId, SubOperationType.RefreshUserList);

            return string.IsNullOrEmpty(constrainsString)
                ? null :
                JsonConvert.DeserializeObject<DeviceUserConstrains>(constrainsString);
        }

        /// <summary>
        /// Returns null for an unknown model. The defaults start with one account value, "Other".
        /// With a device id, a live controller refines them; without one, account support depends
        /// only on the model's device generation.
        /// </summary>
        public async Task<DefaultDeviceUserConstrains> GetDeviceUserConstrainsByModelName(string modelName, string deviceId)
        {
            UserModel userModel = UserController.GetDeviceUserModel(modelName);
            if (userModel == null)
            {
                return null;
            }

            DefaultDeviceUserConstrains defaultConstrains = DeviceUserConstainsHelper.GetDefault(
                new List<AccountValue>
                {
                    new AccountValue("Other", "Other"),
                },
                userModel, false);

            if (deviceId != null)
            {
                // The adaptor params are fetched outside the try, so a failure there reaches the
                // caller instead of falling back to unauthenticated defaults.
                DeviceAdaptorParams adapterParams = _deviceUserManagementWorkerService.Value.GetAddaptorsParams(deviceId);
                try
                {
                    IUserController deviceController = UserController.GetController(adapterParams, null);
                    defaultConstrains.IsIdCardActivated = deviceController.IsIdCardActivated;
                    defaultConstrains.IsAccountNameSupported = deviceController.GetUserModel().IsAccountCodeSupported();
                    defaultConstrains.IsAccountIdSupported = deviceController.GetUserModel().IsAccountIdSupported();
                    defaultConstrains.IsAuthenticated = true;

                    // Example: a language list ["English","German"] becomes ["Use device
                    // setting","English","German"], but only when the device's model has a
                    // default-language setting and both language flags are set.
                    if (deviceController.GetUserModel().UserDefaultLanguageSetting != null
                        && defaultConstrains.IsAllLanguagesSupported
                        && defaultConstrains.IsLanguageUseDeviceSettingSupported)
                    {
                        defaultConstrains.AllLanguagesList =
                            defaultConstrains.AllLanguagesList
                                .Prepend(DeviceUserDefaultScreenUseDeviceSetting)
                                .ToList();
                    }

                    if (deviceController.GetUserModel().UserDefaultSystemUserSetting != null
                        && defaultConstrains.IsDefaultScreenSupported
                        && defaultConstrains.IsDefaultScreenUseDeviceSettingSupported)
                    {
                        defaultConstrains.DefaultScreenList =
                            defaultConstrains.DefaultScreenList
                                .Prepend(DeviceUserDefaultScreenUseDeviceSetting)
                                .ToList();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the try leaves account id and name unsupported and
                    // IsAuthenticated false. A list that was already prepended before the
                    // exception keeps its extra entry.
                    defaultConstrains.IsAccountIdSupported = false;
                    defaultConstrains.IsAccountNameSupported = false;
                    defaultConstrains.IsAuthenticated = false;
                    _logger.Value.LogError($"GetDeviceUserConstrainsByModelName(). Error: {ex}");
                }
                return defaultConstrains;
            }
            
            // Generation256 models report that neither account id nor account name is supported;
            // every other generation reports both as supported.
            if (VELRITIX.AccessDevice.DeviceController.DeviceController.GetDeviceGenerationEnum(modelName) == DeviceGeneration.Generation256)
            {
                defaultConstrains.IsAccountIdSupported = false;
                defaultConstrains.IsAccountNameSupported = false;
            }
            else
            {
                defaultConstrains.IsAccountIdSupported = true;
                defaultConstrains.IsAccountNameSupported = true;
            }

            defaultConstrains.IsAuthenticated = true;

            // Same prepending as the device branch, but driven by the static model instead of a
            // live controller.
            if (userModel.UserDefaultLanguageSetting != null
                  && defaultConstrains.IsAllLanguagesSupported
                  && defaultConstrains.IsLanguageUseDeviceSettingSupported)
            {
                defaultConstrains.AllLanguagesList =
                    defaultConstrains.AllLanguagesList
                        .Prepend(DeviceUserDefaultScreenUseDeviceSetting)
                        .ToList();
            }

            if (userModel.UserDefaultSystemUserSetting != null
                  && defaultConstrains.IsDefaultScreenSupported
                  && defaultConstrains.IsDefaultScreenUseDeviceSettingSupported)
            {
                defaultConstrains.DefaultScreenList =
                    defaultConstrains.DefaultScreenList
                        .Prepend(DeviceUserDefaultScreenUseDeviceSetting)
                        .ToList();
            }

            return defaultConstrains;
        }

        /// <summary>
        /// Null and whitespace names are skipped, duplicates are keyed by exact string, and unknown
        /// models are left out rather than mapped to null. Example: ["A","A"," ","X"], where X is
        /// unknown, yields at most one entry, "A".
        /// </summary>
        public Dictionary<string, DeviceSipleLoginKeyConstraints> GetDeviceSimpleLoginKeysConstrainsByModelNames(IEnumerable<string> modelNames)
        {
            var result = new Dictionary<string, DeviceSipleLoginKeyConstraints>();

            foreach (string modelName in  modelNames)
            {
                if (!string.IsNullOrWhiteSpace(modelName) && !result.ContainsKey(modelName))
                {
                    UserModel userModel = UserController.GetDeviceUserModel(modelName);
                    if (userModel != null)
                    {
                        DeviceSipleLoginKeyConstraints constrains = DeviceUserConstainsHelper.GetSimpleLoginKeys(userModel);
                        result.Add(modelName, constrains);
                    }
                }
            }


            return result;
        }

        #endregion
        
        /// <summary>
        /// The upload stream is disposed once StoreFile's await completes. The file is always
        /// stored under the same friendly name and type, whatever its upload name, and the
        /// storage's unique identifier is returned.
        /// </summary>
        private async Task<string> SaveFileAndGetId(IFormFile file)
        {
            string fileId;

            using (System.IO.Stream fileStream = file.OpenReadStream())
            {
                StoreFileResult storeResult = await _fileStorage.Value.StoreFile(new FileDescriptor
                {
                    FileStream = fileStream,
                    FileType = FileType.DeviceUserCsvImportThumb,
                    FriendlyFileName = "import_device_users.csv"
                });
                
                fileId = storeResult.UniqueFileIdentifier;
            }
            
            return fileId;
        }

        /// <summary>
        /// The upload is parsed for a column-mapping example first, and it is stored only when that
        /// parse gives a response, so an unparseable file leaves nothing in storage and the method
        /// returns null.
        /// </summary>
        public async Task<UploadFileResponse<DeviceUserCsvColumnType>> ImportDeviceUserMapFile(IFormFile file, string language)
        {
            var deviceUserImporter = new UsersImporter(language);
            UploadFileResponse<DeviceUserCsvColumnType> response = deviceUserImporter.GetMapExample(file);
            if (response == null)
            {
                return null;
            }

            response.FileId = await SaveFileAndGetId(file);
            return response;
        }

        /// <summary>
        /// Parsing runs as a task; its output is read back with ImportDeviceUsersParseFileResult
        /// using the returned id.
        /// </summary>
        public async Task<int> ImportDeviceUsersParseFile(string deviceId, 
            ImportRequest<int> request, string language, string createdByUserLogin)
        {
            var taskRequest = ScheduleTaskRequestHelper.GetImportDeviceUsersParseFileRequest(
                deviceId, request, language, createdByUserLogin);
            var taskId = await _taskManagerClient.Value.ScheduleTask(taskRequest);

            return taskId;
        }

        public async Task<List<EditDeviceUser>> ImportDeviceUsersParseFileResult(int taskId)
        {
            // The parse result is read from the DataExport sub-operation, which 094's worker writes,
            // the same key the export download uses. A missing or empty result yields null rather
            // than an empty list.
            string resultString = await _taskManagerClient.Value.GetResultForTempOperation(taskId, SubOperationType.DataExport);
            if (string.IsNullOrEmpty(resultString))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<List<EditDeviceUser>>(resultString);
        }

        /// <summary>
        /// Runs synchronously and leaves building the zip entirely to the zip service.
        /// </summary>
        public ExportFileProperties Export(string[] deviceIds, SubmitModel model)
        {
            return _userManagementZipService.Value.CreateZipFile(deviceIds, model);
        }

        /// <summary>
        /// Always sets FullyReplace, unlike the AppendToCurrent default of
        /// CreateSubmitOperationsList, so a caller that forwards this preference replaces current
        /// data instead of appending to it.
        /// </summary>
        public DeviceUsersConfigurationInfo Import(Stream stream)
        {
            return new DeviceUsersConfigurationInfo
            {
                SubmitModel = _userManagementZipService.Value.ParseZipFile(stream),
                MergePreference = MergePreference.FullyReplace
            };
        }

        /// <summary>
        /// Returns null, logging a warning, when the task details, their JSON definition, a
        /// SubmitDeviceUser operation or its submit model is missing. Otherwise it returns true
        /// only when none of the user, simple-login-key and network-group parts carry edits or
        /// deletions.
        /// </summary>
        public async Task<bool?> IsTaskEnableForRetryOrEdit(int taskId)
        {
            TaskDetailsResult taskResult= await _taskManagerClient.Value.GetTaskDetails(taskId);
            if (taskResult == null || taskResult.TaskDetails.JsonDefinitions is null)
            {
                _logger.Value.LogWarning("Task details is null for taskId - {0}", taskId);
                return null;
            }
            // The stored definition is the same ScheduleTaskRequest that was scheduled; only the
            // first SubmitDeviceUser operation in it is examined.
            var scheduleTaskRequest = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskResult.TaskDetails.JsonDefinitions);
            var operation = scheduleTaskRequest.Operations.FirstOrDefault(i => i.Type == OperationType.SubmitDeviceUser);
            if (operation == null)
            {
                _logger.Value.LogWarning("User management operation is not found");
                return null;
            }

            var submitModelParams = JsonConvert.DeserializeObject<SubmitModelParams>(operation.Parameters);
            if (submitModelParams is null || submitModelParams.SubmitModel is null)
            {
                _logger.Value.LogWarning("User management operation is not found");
                return null;
            }

            SubmitUserModel submitUserModel = submitModelParams.SubmitModel.SubmitUserModel;
            SubmitSimpleLoginKeyModel submitSimpleLoginKeyModel = submitModelParams.SubmitModel.SubmitSimpleLoginKeyModel;
            SubmitNetworkGroupModel submitNetworkGroupModel = submitModelParams.SubmitModel.SubmitNetworkGroupModel;

            // A null collection counts as empty through ?.Any() == true. Example: a
            // SubmitUserModel with one edited user and the other parts null makes the first clause
            // false, so the result is false; when all three parts are null, the result is true.
            bool result = ((submitUserModel == null) || (!(submitUserModel.EditUser?.Any() == true) && !(submitUserModel.DeleteUsers?.Any() == true))) &&
                ((submitSimpleLoginKeyModel == null) || (!(submitSimpleLoginKeyModel.EditValues?.Any() == true) && !(submitSimpleLoginKeyModel.RemoveValues?.Any() == true))) &&
                ((submitNetworkGroupModel == null) || (!(submitNetworkGroupModel.EditedGroups?.Any() == true) && !(submitNetworkGroupModel.DeletedGroups?.Any() == true)));

            return result;
        }
	}
}
