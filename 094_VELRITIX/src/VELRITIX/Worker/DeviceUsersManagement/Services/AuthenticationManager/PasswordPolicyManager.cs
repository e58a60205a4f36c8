/*
 * Reads and writes a device's password-policy settings as numbered device properties. For reading,
 * the base ParallelPropertiesExtractor fetches the ids listed in PropertiesToExtract, and
 * ExtractProperties maps the raw results onto a PasswordPolicySettings object. For writing,
 * CreateSetDictionary turns a settings object into id-to-value pairs. SetProperty sends those
 * pairs through the controller and pairs each id with a status from the result converter.
 * CreateErrorResult builds the same per-id list with one given status for every id, without
 * contacting the device. The two Use flags for age and length have no property of their own: they
 * are derived from a nonzero value on read and encoded as zero on write.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Worker.DeviceSettings.Services;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using PropertiesInfo = VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.AuthenticationManager
{
    class PasswordPolicyManager : ParallelPropertiesExtractor<PasswordPolicySettings>, IDevicePropertiesSetterWithStatus<PasswordPolicySettings>
    {
        /// <summary>
        /// The result converter is resolved from the IoC container on first use rather than at
        /// construction.
        /// </summary>
        readonly Lazy<ISetDeviceSettingsResultConverter> lazySetResultConverter =
                       IoC.Instance().GetLazy<ISetDeviceSettingsResultConverter>();

        private ISetDeviceSettingsResultConverter setResultConverter => lazySetResultConverter.Value;

        public override HashSet<int> PropertiesToExtract => PropertiesInfo.PasswordPolicySettingsIds.PasswordPolicProperties;

        public PasswordPolicyManager(IDeviceController controller, string ip) : base(controller, ip)
        {

        }

        public override PasswordPolicySettings ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            var value = new PasswordPolicySettings();

            value.UsePasswordPolicy = controller.GetBoolProperty(result, 30100, "On");
            value.MaximumPasswordAge = controller.GetIntegerProperty(result, 30101);
            // A missing or zero age counts as disabled, so a read value of 0 gives
            // UseMaximumPasswordAge false.
            value.UseMaximumPasswordAge = value.MaximumPasswordAge.HasValue && value.MaximumPasswordAge.Value != 0;
            value.MinimumPasswordLength = controller.GetIntegerProperty(result, 30102);
            value.UseMinimumPasswordLength = value.MinimumPasswordLength.HasValue && value.MinimumPasswordLength.Value != 0;
            value.NoMoreTwoIdenticalCharaters =controller.GetBoolProperty(result, 30103, "On");
            value.RejectCommonPasswords =  controller.GetBoolProperty(result, 60371, "On");
            value.AtLeastOneUppercase =controller.GetBoolProperty(result, 30104, "On");
            value.AtLeastOneLowercase =controller.GetBoolProperty(result, 30105, "On");
            value.AtLeastOneNumber = controller.GetBoolProperty(result, 30106, "On");
            value.AtLeastOneSymbol =controller.GetBoolProperty(result, 30107, "On");

            return value;
        }

        public List<DeviceSettingSetResult<int, OperationStatusInfo>> SetProperty(PasswordPolicySettings value)
        {
            var dic = CreateSetDictionary(value);
            var setResult = controller.SetProperties(dic);
            // Each reported key is looked up in dic, so the converter must return only ids that
            // were sent, or the indexer throws.
            return setResultConverter.Convert(dic.Keys.ToList(), setResult)
                .Select(x => new DeviceSettingSetResult<int, OperationStatusInfo>() { Id = x.Key, Value = dic[x.Key]?.ToString(), Result = x.Value }).ToList();
        }
        public List<DeviceSettingSetResult<int, OperationStatusInfo>> CreateErrorResult(PasswordPolicySettings settings, OperationStatusInfo error)
        {
            // Lists the same ids as a real write would, so callers get one entry per property even
            // when the write never happened.
            return CreateSetDictionary(settings)
                .Select(x => new DeviceSettingSetResult<int, OperationStatusInfo>() { Id = x.Key, Value = x.Value?.ToString(), Result = error }).ToList();
        }
        
        private Dictionary<int, object> CreateSetDictionary(PasswordPolicySettings value)
        {
            var dic = new Dictionary<int, object>();
            
            // These are the same property ids that ExtractProperties reads, so a settings object
            // survives a read and write round trip.
            dic.AddBoolProperty(30100, value.UsePasswordPolicy);
            dic.AddBoolProperty(30103, value.NoMoreTwoIdenticalCharaters);
            dic.AddBoolProperty(60371, value.RejectCommonPasswords);
            dic.AddBoolProperty(30104, value.AtLeastOneUppercase);
            dic.AddBoolProperty(30105, value.AtLeastOneLowercase);
            dic.AddBoolProperty(30106, value.AtLeastOneNumber);
            dic.AddBoolProperty(30107, value.AtLeastOneSymbol);
           
            // A disabled or unset age is written as 0; with UseMaximumPasswordAge true and an age
            // of 90, 90 is written.
            dic.AddIntProperty(30101, value.UseMaximumPasswordAge.GetValueOrDefault() ? value.MaximumPasswordAge : 0);
            dic.AddIntProperty(30102, value.UseMinimumPasswordLength.GetValueOrDefault() ? value.MinimumPasswordLength : 0);
            
            return dic;
        }
    }
}
