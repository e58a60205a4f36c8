/*
 * Encrypts or decrypts password-type device setting values in place. The caller sets Values, and
 * for hidden passwords SourceDeviceId or TaskId, before calling ProtectDeviceSettingsPasswords or
 * UnprotectDeviceSettingsPasswords. A property counts as a password when the property map's basic
 * property info for its id is a CommonPropertyInfo whose PasswordPropertyInfo is flagged. An empty
 * password value is filled from the source device's stored settings or, failing that, from the
 * SetDeviceSettings operation of an earlier task. Services are resolved from the IoC container on
 * first use.
 */
using System;
using System.Linq;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.Service;
using VELRITIX.Utility.DomainModel.TaskManager;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

namespace VELRITIX.Worker.DeviceSettings.Services.PasswordsProtector
{
    internal class DeviceSettingsPasswordsProtector
    {
        private readonly Lazy<IPropertyMapManager> lazyPropertyMap = IoC.Instance().GetLazy<IPropertyMapManager>();
        private readonly Lazy<IDeviceSettingsDataAccess> lazyDataAccess = IoC.Instance().GetLazy<IDeviceSettingsDataAccess>();
        private readonly Lazy<ITaskManagerClient> lazyTaskClient = IoC.Instance().GetLazy<ITaskManagerClient>();
        private readonly Lazy<ILogger<DeviceSettingsPasswordsProtector>> lazyLogger = IoC.Instance().GetLazy<ILogger<DeviceSettingsPasswordsProtector>>();
        private IPropertyMapManager propertyMap => lazyPropertyMap.Value;
        private IDeviceSettingsDataAccess dataAccess => lazyDataAccess.Value;
        private ITaskManagerClient taskClient => lazyTaskClient.Value;
        private ILogger<DeviceSettingsPasswordsProtector> logger => lazyLogger.Value;
        
        /// <summary>
        /// ID of the device which settings are used.
        /// Used when password value is hidden.
        /// </summary>
        public string SourceDeviceId { get; set; }

        /// <summary>
        /// Device settings values (used in protect mode) which may contain passwords.
        /// If password value is not empty - it will be encrypted and returned instead.
        /// </summary>
        public DeviceSettingsValues Values { get; set; }

        /// <summary>
        /// Task ID which used to set passwords.
        /// Used when password value is hidden.
        /// </summary>
        public int? TaskId { get; set; }

        /// <summary>
        /// If true, passwords will be extracted from SourceDeviceId or TaskId, otherwise - from Values object.
        /// </summary>
        public bool HidePassword { get; set; }

        /// <summary>
        /// Checks the device settings to find any passwords. Encrypted all passwords found.
        /// </summary>
        /// <returns>
        /// The password values that have been set in the device settings.
        /// </returns>
        public DeviceSettingsValues ProtectDeviceSettingsPasswords()
        {
            var propertiesInfos = propertyMap.GetBasicPropertiesInfos();
            // The keys are copied to an array first because the loop writes back into Values.
            int[] propertyIds = Values.Keys.ToArray();
            var passwordPropertyIns = new DeviceSettingsValues();
            // These caches start null and are filled from the data access at most once per call,
            // then shared by every password property that needs them.
            DeviceSettingsValues previousBasicSettings = null;
            DeviceSettingsValues previousAdvancedSettings = null;
            // Lazy, so the task definitions are fetched only when a password has to come from
            // TaskId, and at most once per call.
            Lazy<DeviceSettingsValues> previousSetSetings = new Lazy<DeviceSettingsValues>(() => GetPreviousSetDeviceSettingsInformation(TaskId));
            
            for (var i = 0; i < propertyIds.Length; i++)
            {
                int propertyId = propertyIds[i];
                object value = Values[propertyId];
                // Ids missing from the property map get no info and are skipped as non-passwords.
                PropertyInfo propertyInfo = propertiesInfos.ContainsKey(propertyId) ? propertiesInfos[propertyId] : null;
                var commonPropInfo = propertyInfo as CommonPropertyInfo;
                
                if (commonPropInfo != null && commonPropInfo.PasswordPropertyInfo.IsPassword)
                {
                    string pwd = value != null ? value.ToString() : null;
                    string passwordValue;

                    // A non-empty value is treated as plain text and encrypted. An empty or null
                    // value means the password was hidden and must be recovered from an earlier
                    // source.
                    if (!string.IsNullOrEmpty(pwd))
                    {
                        passwordValue = new EncryptionDesHelper(true).Protect(pwd, true);
                    }
                    // Use source device ID if it's been specified
                    else if (!string.IsNullOrEmpty(SourceDeviceId))
                    {
                        // if specified - assume that settings previously have been loaded, so use a hot cache
                        if (propertyInfo.UICategory == DeviceSettingsUICategory.AdvancedSettings)
                        {
                            if (previousAdvancedSettings == null)
                            {
                                previousAdvancedSettings = dataAccess.GetAdvancedSettings(SourceDeviceId);
                            }

                            // For advanced settings, a missing entry or a null value gives an
                            // empty password rather than an error.
                            try
                            {
                                passwordValue = previousAdvancedSettings[propertyId].ToString();
                            }
                            catch
                            {
                                passwordValue = "";
                            }
                        }
                        else
                        {
                            if (previousBasicSettings == null)
                            {
                                previousBasicSettings = dataAccess.GetSettings(SourceDeviceId);
                            }

                            passwordValue = previousBasicSettings[propertyId].ToString();
                        }
                    }
                    else if (TaskId.HasValue)
                    {
                        object previousPassword;
                        if (!previousSetSetings.Value.TryGetValue(propertyId, out previousPassword))
                        {
                            throw new Exception("Can't get device setting password from previous task definitions");
                        }

                        // A stored value that is not a string becomes null.
                        passwordValue = previousPassword as string;
                    }
                    else
                    {
                        passwordValue = new EncryptionDesHelper(true).Protect(pwd, true);
                    }
                    // The chosen value replaces the entry in Values and is also collected for the
                    // return value, so the result holds only password properties.
                    Values[propertyId] = passwordValue;
                    passwordPropertyIns.Add(propertyId, passwordValue);
                }
            }

            return passwordPropertyIns;
        }

        /// <summary>
        /// Checks the device settings to find any passwords and decrypted all protected passwords found.
        /// </summary>
        public void UnprotectDeviceSettingsPasswords()
        {
            // Mirrors the protect pass. Null values are left alone, and only password properties
            // are decrypted, each with a helper built with false.
            var propertiesInfos = propertyMap.GetBasicPropertiesInfos();
            int[] propertyIds = Values.Keys.ToArray();
            
            foreach (int propertyId in propertyIds)
            {
                object value = Values[propertyId];
                PropertyInfo propertyInfo = propertiesInfos.ContainsKey(propertyId) ? propertiesInfos[propertyId] : null;
                if (value != null)
                {
                    var commonPropInfo = propertyInfo as CommonPropertyInfo;
                    if (commonPropInfo != null && commonPropInfo.PasswordPropertyInfo.IsPassword)
                    {
                        var passwordValue = new EncryptionDesHelper(false);
                        Values[propertyId] = passwordValue.Unprotect(value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Gets device settings information from the task definitions.
        /// </summary>
        /// <param name="taskId">The task ID to get definitions from.</param>
        /// <returns>The device settings values if the operation has been successfully completed, <c>null</c> otherwise.</returns>
        private DeviceSettingsValues GetPreviousSetDeviceSettingsInformation(int? taskId)
        {
            // Without a task id there is nothing to look up, so the result is null.
            if (!taskId.HasValue)
            {
                return null;
            }

            // The task's JSON definitions are deserialized into a schedule request, whose first
            // SetDeviceSettings operation holds the settings that were sent.
            var request = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskClient.GetTaskDetails(taskId.Value).Result.TaskDetails.JsonDefinitions);

            var operation = request.Operations.FirstOrDefault(op => op.Type == OperationType.SetDeviceSettings);
            if (operation == null)
            {
                logger.LogError("Cann't get task details parameters");
                return null;
            }
            // The operation's Parameters string is itself JSON, and its Values become the lookup
            // for hidden passwords.
            return JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(operation.Parameters).Values;
        }
    }
}
