/*
 * Reads and writes a device's account lockout settings (enable flag, retry count, duration and
 * target) as numbered device properties. Reading takes a result map keyed by the IDs in
 * PropertiesToExtract and turns it into an AccountLockoutSettings object. Writing goes the other
 * way: CreateSetDictionary flattens the settings into an ID-to-value map, which SetProperty sends
 * to the controller and CreateErrorResult reuses to report one error per ID without a device call.
 * The two-way label table keeps the device's target text and LockoutTarget values in step in both
 * directions.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Worker.DeviceSettings.Services;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PropertiesInfo = VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.AuthenticationManager
{
    internal class AccountLockoutManager : ParallelPropertiesExtractor<AccountLockoutSettings>, IDevicePropertiesSetterWithStatus<AccountLockoutSettings>
    {
        private const int AccountLockoutEnableId = 30200;
        private const int AccountLockoutRetryId = 30201;
        private const int AccountLockoutDurationId = 30202;
        private const int AccountLockoutTargetId = 30203;

        /// <summary>
        /// Lookup table used both ways: forward to parse the device's text, and reversed by
        /// ConvertLockoutTarget to produce the text to send.
        /// </summary>
        private static readonly Dictionary<string, LockoutTarget> targetConverter = new Dictionary<string, LockoutTarget>
        {
            { "All", LockoutTarget.All},
            { "Remote login only", LockoutTarget.RemoteLoginOnly}
        };

        /// <summary>
        /// The converter is resolved from the IoC container on first use, not when the manager is
        /// built.
        /// </summary>
        private readonly Lazy<ISetDeviceSettingsResultConverter> lazySetResultConverter = IoC.Instance().GetLazy<ISetDeviceSettingsResultConverter>();
        private ISetDeviceSettingsResultConverter setResultConverter => lazySetResultConverter.Value;

        public AccountLockoutManager(IDeviceController controller, String ip) : base(controller, ip)
        {
        }

        public override HashSet<int> PropertiesToExtract => PropertiesInfo.PasswordPolicySettingsIds.AccountLockoutProperties;

        /// <summary>
        /// Builds settings from values already fetched for the IDs in PropertiesToExtract; it makes
        /// no device call of its own.
        /// </summary>
        public override AccountLockoutSettings ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            AccountLockoutSettings settings = new AccountLockoutSettings();

            // "On" is passed as the text the bool helper compares the enable property against.
            settings.Enable = controller.GetBoolProperty(result, AccountLockoutEnableId, "On");
            settings.Retries = controller.GetIntegerProperty(result, AccountLockoutRetryId);
            settings.Duration = controller.GetIntegerProperty(result, AccountLockoutDurationId);

            String targetStr = controller.GetStringProperty(result, AccountLockoutTargetId);
            // A target label not in the table leaves Target unset rather than failing.
            if (targetConverter.ContainsKey(targetStr))
                settings.Target = targetConverter[targetStr];

            return settings;
        }

        /// <summary>
        /// Each converter entry is keyed by property ID, so its Value is looked up in the same
        /// dictionary that was sent, pairing every status with the value written.
        /// </summary>
        public List<DeviceSettingSetResult<int, OperationStatusInfo>> SetProperty(AccountLockoutSettings value)
        {
            var setDictionary = CreateSetDictionary(value);
            var standardResult = controller.SetProperties(setDictionary);

            return setResultConverter.Convert(setDictionary.Keys.ToList(), standardResult)
                .Select(x =>
                {
                    return new DeviceSettingSetResult<int, OperationStatusInfo>
                    {
                        Id = x.Key,
                        Value = setDictionary[x.Key]?.ToString(),
                        Result = x.Value
                    };
                })
                .ToList();
        }

        /// <summary>
        /// Gives the same per-ID shape as SetProperty, but every entry carries the supplied error
        /// and the controller is never called.
        /// </summary>
        public List<DeviceSettingSetResult<int, OperationStatusInfo>> CreateErrorResult(AccountLockoutSettings settings, OperationStatusInfo error)
        {
            return CreateSetDictionary(settings)
                .Select(x =>
                {
                    return new DeviceSettingSetResult<int, OperationStatusInfo>
                    {
                        Id = x.Key,
                        Value = x.Value?.ToString(),
                        Result = error
                    };
                })
                .ToList();
        }

        /// <summary>
        /// Defines which IDs a write touches; SetProperty and CreateErrorResult both depend on it,
        /// so both report the same entries.
        /// </summary>
        private Dictionary<int, Object> CreateSetDictionary(AccountLockoutSettings value)
        {
            Dictionary<int, Object> setValuesDictionary = new Dictionary<int, Object>();

            setValuesDictionary.AddBoolProperty(AccountLockoutEnableId, value.Enable);
            setValuesDictionary.AddIntProperty(AccountLockoutRetryId, value.Retries);
            setValuesDictionary.AddIntProperty(AccountLockoutDurationId, value.Duration);

            // A null Target adds no target entry, so only three properties are written in that
            // case.
            if (value.Target != null)
            {
                String convertedTarget = ConvertLockoutTarget(value.Target);
                setValuesDictionary.Add(AccountLockoutTargetId, convertedTarget);
            }

            return setValuesDictionary;
        }

        /// <summary>
        /// Reverse lookup in the table: for example, RemoteLoginOnly gives "Remote login only". A
        /// value with no label makes FirstOrDefault return a default pair, so the result is null.
        /// </summary>
        public static String ConvertLockoutTarget(LockoutTarget? lockout)
        {
            if (lockout == null)
                return null;

            return targetConverter.FirstOrDefault(v => v.Value == lockout).Key;
        }
    }
}
