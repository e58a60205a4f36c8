/*
 * Converts password-typed device settings between stored (protected) and plain form, inside one
 * settings collection held by the instance. Callers set the settings and, optionally, a
 * replicate-device id and a task id, then call ProtectPasswords or UnprotectPasswords. Both
 * methods use property metadata to decide which keys are passwords and rewrite those entries in
 * place. Empty passwords are filled from another source in priority order: first the replicated
 * device's stored settings, then the previous task definition fetched from the task manager.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using System;
using System.Linq;

namespace DeviceAdapters
{
    internal class PasswordProcessor
    {
        private readonly Lazy<IPropertyMapManager> _propertyMapManager = IoC.Instance().GetLazy<IPropertyMapManager>();
        private readonly Lazy<IDeviceSettingsDataAccess> _deviceSettingsDataAccess = IoC.Instance().GetLazy<IDeviceSettingsDataAccess>();
        private readonly Lazy<ITaskManagerClient> _taskManager = IoC.Instance().GetLazy<ITaskManagerClient>();
        private readonly Lazy<ILogger<PasswordProcessor>> _logger = IoC.Instance().GetLazy<ILogger<PasswordProcessor>>();

        /// <summary>
        /// Device whose stored settings supply values for password entries left empty; null or
        /// empty turns that fallback off.
        /// </summary>
        private string _replicateDeviceId;
        /// <summary>
        /// Settings collection being worked on; both ProtectPasswords and UnprotectPasswords
        /// overwrite its password entries in place.
        /// </summary>
        private DeviceSettingsValues _settings;
        /// <summary>
        /// Task whose saved definition supplies empty passwords when no replicate device is given;
        /// null turns that fallback off.
        /// </summary>
        private int? _taskId;
        private bool _modifyTask;

        public string GetReplicateDeviceId()
        {
            return _replicateDeviceId;
        }

        public void SetReplicateDeviceId(string replicateDeviceId)
        {
            _replicateDeviceId = replicateDeviceId;
        }

        public DeviceSettingsValues GetSettings2()
        {
            return _settings;
        }

        public void SetSettings(DeviceSettingsValues settings)
        {
            _settings = settings;
        }

        public int? GetTaskId()
        {
            return _taskId;
        }

        public void SetTaskId(int? taskId)
        {
            _taskId = taskId;
        }

        public bool GetModifyTask()
        {
            return _modifyTask;
        }

        public void SetModifyTask(bool modifyTask)
        {
            _modifyTask = modifyTask;
        }

        public DeviceSettingsValues ProtectPasswords()
        {
            var infoMap = _propertyMapManager.Value.GetBasicPropertiesInfos();

            // The keys are copied first because the loop assigns back into the same collection,
            // and that would break a live enumeration of its keys.
            var keys = GetSettings2().Keys.ToArray();
            var values = new DeviceSettingsValues();

            // Stored settings of the replicated device, loaded at most once per call and only when
            // an empty password in that category needs them.
            DeviceSettingsValues dbSettings = null;
            DeviceSettingsValues dbAdvSettings = null;

            // Deferred so the task manager is called only when an empty password actually needs
            // it, and at most once per call.
            var previousTaskSettings = new Lazy<DeviceSettingsValues>(GetTaskSettings);

            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                var value = GetSettings2()[key];

                // Keys with no metadata, or whose metadata isn't a CommonPropertyInfo, are left
                // unchanged and don't appear in the result.
                var info = infoMap.ContainsKey(key) ? infoMap[key] : null;
                var commonInfo = info as CommonPropertyInfo;

                if (commonInfo != null && commonInfo.PasswordPropertyInfo.IsPassword)
                {
                    string newValue;

                    var obtainedValue = value != null ? value.ToString() : null;

                    // Non-empty values are always protected. For example, a password key holding
                    // abc with a replicate id set is still protected from abc; the replicate id
                    // only matters when the value is null or empty.
                    if (!string.IsNullOrEmpty(obtainedValue))
                        newValue = new EncryptionDesHelper(true).Protect(obtainedValue, true);
                    else if (!string.IsNullOrEmpty(GetReplicateDeviceId()))
                    {
                        // Advanced and other settings are read through separate calls, so the
                        // category picks the store. A value copied from there is used as stored,
                        // with no further protection.
                        if (info.UICategory == DeviceSettingsUICategory.AdvancedSettings)
                        {
                            if (dbAdvSettings == null)
                                dbAdvSettings = _deviceSettingsDataAccess.Value.GetAdvancedSettings(GetReplicateDeviceId());

                            // A missing key or a null value in the advanced store gives an empty
                            // string instead of failing the whole call.
                            try
                            {
                                newValue = dbAdvSettings[key].ToString();
                            }
                            catch
                            {
                                newValue = "";
                            }
                        }
                        else
                        {
                            if (dbSettings == null)
                                dbSettings = _deviceSettingsDataAccess.Value.GetSettings(GetReplicateDeviceId());

                            newValue = dbSettings[key].ToString();
                        }
                    }
                    else if (GetTaskId().HasValue)
                    {
                        object taskSettingValue;

                        // A missing key fails the whole call instead of saving an empty password
                        // into the modified task.
                        if (!previousTaskSettings.Value.TryGetValue(key, out taskSettingValue))
                            throw new Exception("Can't get device setting password from previous task definitions");

                        // A non-string value becomes null through the as cast.
                        newValue = taskSettingValue as string;
                    }
                    else
                        newValue = new EncryptionDesHelper(true).Protect(obtainedValue, true);
                    // Each new value is written both back into the held settings and into the
                    // result, so the result holds only password keys.
                    GetSettings2()[key] = newValue;
                    values.Add(key, newValue);
                }
            }
            return values;
        }

        public void UnprotectPasswords()
        {
            var infoMap = _propertyMapManager.Value.GetBasicPropertiesInfos();
            var keys = GetSettings2().Keys.ToArray();

            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                var value = GetSettings2()[key];

                var info = infoMap.ContainsKey(key) ? infoMap[key] : null;

                // Null values are skipped; every other password value, including an empty one, is
                // passed to Unprotect and replaced by its output.
                if (value != null)
                {
                    var commonInfo = info as CommonPropertyInfo;

                    if (commonInfo != null && commonInfo.PasswordPropertyInfo.IsPassword)
                    {
                        var helper = new EncryptionDesHelper(false);
                        GetSettings2()[key] = helper.Unprotect(value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when there is no task id or the task has no SetDeviceSettings operation;
        /// otherwise it returns the values of the first such operation.
        /// </summary>
        private DeviceSettingsValues DownloadSettingsFromTaskManager(int? taskId)
        {
            if (!taskId.HasValue)
                return null;

            // .Result blocks the calling thread until the task details arrive.
            var taskResult = _taskManager.Value.GetTaskDetails(GetTaskId().Value).Result;

            // The task's JSON definition is parsed, then the matching operation's own JSON
            // parameters are parsed a second time to reach the values.
            var task = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskResult.TaskDetails.JsonDefinitions);

            var setDeviceSettingsOperation = task.Operations.FirstOrDefault(x => x.Type == OperationType.SetDeviceSettings);
            if (setDeviceSettingsOperation == null)
            {
                _logger.Value.LogError("Cann't get task details parameters");
                return null;
            }

            return JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(setDeviceSettingsOperation.Parameters).Values;
        }

        /// <summary>
        /// Gives Lazy the parameterless factory it needs, and reads the task id at the moment of
        /// first use.
        /// </summary>
        private DeviceSettingsValues GetTaskSettings()
        {
            return DownloadSettingsFromTaskManager(GetTaskId());
        }
    }
}
