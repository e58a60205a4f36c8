/*
 * Reads account lockout settings from a device property result map and writes them back, using
 * property ids 30200 to 30203 for enable, retries, duration and target. ExtractProperties turns
 * the read results into an AccountLockoutSettings. SetProperty and CreateErrorResult both build
 * the same id-to-value map through GetPasswordPolicySettingsDictionary, so set results and error
 * results cover the same ids. The target travels to and from the device as text, translated both
 * ways through one static name map.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Worker.DeviceSettings.Services;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using PropertiesInfo = VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;

namespace AuthenticationSettings
{
    internal class AccountLockoutExtractor : ParallelPropertiesExtractor<AccountLockoutSettings>, IDevicePropertiesSetterWithStatus<AccountLockoutSettings>
    {
        /// <summary>
        /// Overrides the base id set with the account lockout ids taken from PropertiesInfo.
        /// </summary>
        public override HashSet<int> PropertiesToExtract => PropertiesInfo.PasswordPolicySettingsIds.AccountLockoutProperties;
        /// <summary>
        /// The converter comes from IoC wrapped in a Lazy, and its Value is read only inside
        /// SetProperty.
        /// </summary>
        private readonly Lazy<ISetDeviceSettingsResultConverter> _setResultConverter = IoC.Instance().GetLazy<ISetDeviceSettingsResultConverter>();
        public AccountLockoutExtractor(IDeviceController controller, string profile) : base(controller, profile) { }

        public override AccountLockoutSettings ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            AccountLockoutSettings passwordSettings = new AccountLockoutSettings();
            // Passes "On", the same text AddBoolProperty writes for true, so reading and writing
            // use one spelling.
            passwordSettings.Enable = controller.GetBoolProperty(result, 30200, "On");
            passwordSettings.Retries = controller.GetIntegerProperty(result, 30201);
            passwordSettings.Duration = controller.GetIntegerProperty(result, 30202);
            string accountLockoutTarget = controller.GetStringProperty(result, 30203);
            // A target string that is not in the map, or none read, leaves Target unset rather than failing.
            if (accountLockoutTarget != null && VelritixAccountLockoutTargetDictionary.ContainsKey(accountLockoutTarget))
            {
                passwordSettings.Target = VelritixAccountLockoutTargetDictionary[accountLockoutTarget];
            }
            return passwordSettings;
        }

        /// <summary>
        /// Only settings that carry a value are sent. The converter gets the sent ids in map order
        /// together with the controller's raw results. Each id it returns is paired with the text
        /// of the value sent for it, such as "On" for an enabled lockout or "5" for five retries.
        /// </summary>
        public List<DeviceSettingSetResult<int, OperationStatusInfo>> SetProperty(AccountLockoutSettings value)
        {
            Dictionary<int, object> settingsToSet = GetPasswordPolicySettingsDictionary(value);
            List<object> result = controller.SetProperties(settingsToSet);
            return _setResultConverter.Value.Convert(settingsToSet.Keys.ToList(), result).
                Select((item) => new DeviceSettingSetResult<int, OperationStatusInfo>()
                {
                    Id = item.Key,
                    Value = settingsToSet[item.Key]?.ToString(),
                    Result = item.Value
                }).ToList();
        }

        /// <summary>
        /// Reports the given error against every id that SetProperty would have sent for these
        /// settings, without contacting the device.
        /// </summary>
        public List<DeviceSettingSetResult<int, OperationStatusInfo>> CreateErrorResult(AccountLockoutSettings settings, OperationStatusInfo error)
        {
            return GetPasswordPolicySettingsDictionary(settings).
            Select(item => new DeviceSettingSetResult<int, OperationStatusInfo>()
            {
                Id = item.Key,
                Value = item.Value?.ToString(),
                Result = error
            }).ToList();
        }

        /// <summary>
        /// Holds the device text for each LockoutTarget. ExtractProperties looks up keys and
        /// ToTargetName searches values, so both directions share these two entries.
        /// </summary>
        private static readonly Dictionary<string, LockoutTarget> VelritixAccountLockoutTargetDictionary = new Dictionary<string, LockoutTarget>()
        {
            {
                "All",
                LockoutTarget.All
            },
            {
                "Remote login only",
                LockoutTarget.RemoteLoginOnly
            },
        };

        public static string ToTargetName(LockoutTarget? lockoutTarget)
        {
            if (!lockoutTarget.HasValue)
            {
                return null;
            }
            // Looks up the entry by value. A target with no entry here matches nothing, so the
            // default pair's null key is returned.
            return VelritixAccountLockoutTargetDictionary.FirstOrDefault(item => item.Value == lockoutTarget).Key;
        }

        private Dictionary<int, object> GetPasswordPolicySettingsDictionary(AccountLockoutSettings accountLockout)
        {
            Dictionary<int, object> settingsToSet = new Dictionary<int, object>();
            SetAuthenticationSettingsHelper.AddBoolProperty(settingsToSet, 30200, accountLockout.Enable);
            SetAuthenticationSettingsHelper.AddIntProperty(settingsToSet, 30201, accountLockout.Retries);
            SetAuthenticationSettingsHelper.AddIntProperty(settingsToSet, 30202, accountLockout.Duration);
            // Leaves id 30203 out entirely when no target is set, as the helpers do for null flags
            // and numbers.
            if (accountLockout.Target.HasValue)
            {
                string enableSetTimerProperty = ToTargetName(accountLockout.Target);
                settingsToSet.Add(30203, enableSetTimerProperty);
            }
            return settingsToSet;
        }
    }
}
