/*
 * Translates a device's password policy between raw property values keyed by integer ids and a
 * PasswordPolicySettings object. ExtractProperties builds the object from a dictionary of request
 * results, while SetProperty flattens an object into id/value pairs through
 * SetParametersAsPropertiesIds, writes them through the device controller and turns the outcome
 * into one result per id. CreateErrorResult builds the same per-id list without contacting the
 * device. On the device, a maximum age or minimum length of 0 means that rule is off, and both the
 * read and write sides map their Use flags to and from that 0.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;

namespace AuthenticationSettings;

internal class PasswordPolicyExtractor : ParallelPropertiesExtractor<PasswordPolicySettings>, IDevicePropertiesSetterWithStatus<PasswordPolicySettings>
{
    /// <summary>
    /// The ids in this set are the ones whose results are expected in the dictionary given to
    /// ExtractProperties.
    /// </summary>
    public override HashSet<int> PropertiesToExtract => PasswordPolicySettingsIds.PasswordPolicProperties;

    /// <summary>
    /// Resolved from the IoC container only when Value is first read, which happens in SetProperty.
    /// </summary>
    private readonly Lazy<ISetDeviceSettingsResultConverter> _setDeviceSettingsResultConverter =
        IoC.Instance()
            .GetLazy<ISetDeviceSettingsResultConverter>();

    public PasswordPolicyExtractor(IDeviceController controller, string path) : base(controller, path)
    {
    }

    /// <summary>
    /// Each setting is looked up in the results by its id; the bool flags are read with "On" as the
    /// third argument.
    /// </summary>
    public override PasswordPolicySettings ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
    {
        var passwordPolicySettings = new PasswordPolicySettings();

        passwordPolicySettings.UsePasswordPolicy = controller.GetBoolProperty(result, PasswordPolicySettingsIds.UsePasswordPolicy, "On");
        passwordPolicySettings.MaximumPasswordAge = controller.GetIntegerProperty(result, PasswordPolicySettingsIds.MaximumPasswordAge);
        // Derived rather than read: a null age or an age of 0 gives false, while 90 gives true.
        passwordPolicySettings.UseMaximumPasswordAge =
            passwordPolicySettings.MaximumPasswordAge is { } intValue && intValue != 0;
        passwordPolicySettings.MinimumPasswordLength = controller.GetIntegerProperty(result, PasswordPolicySettingsIds.MinimumPasswordLength);
        passwordPolicySettings.UseMinimumPasswordLength =
            passwordPolicySettings.MinimumPasswordLength is { } intVal && intVal != 0;
        passwordPolicySettings.NoMoreTwoIdenticalCharaters = controller.GetBoolProperty(result, PasswordPolicySettingsIds.NoMoreTwoIdenticalCharaters, "On");
        passwordPolicySettings.RejectCommonPasswords = controller.GetBoolProperty(result, PasswordPolicySettingsIds.RejectCommonPasswords, "On");
        passwordPolicySettings.AtLeastOneUppercase = controller.GetBoolProperty(result, PasswordPolicySettingsIds.AtLeastOneUppercase, "On");
        passwordPolicySettings.AtLeastOneLowercase = controller.GetBoolProperty(result, PasswordPolicySettingsIds.AtLeastOneLowercase, "On");
        passwordPolicySettings.AtLeastOneNumber = controller.GetBoolProperty(result, PasswordPolicySettingsIds.AtLeastOneNumber, "On");
        passwordPolicySettings.AtLeastOneSymbol = controller.GetBoolProperty(result, PasswordPolicySettingsIds.AtLeastOneSymbol, "On");

        return passwordPolicySettings;
    }

    public List<DeviceSettingSetResult<int, OperationStatusInfo>> SetProperty(PasswordPolicySettings value)
    {
        // The keys of this dictionary are the ids written in this call, and they are also used
        // below to match each outcome to its value.
        Dictionary<int, object?> propertiesToSet = SetParametersAsPropertiesIds(value);
        var requestResult = controller.SetProperties(propertiesToSet);

        // Value is looked up by the id the converter returns, so an id missing from
        // propertiesToSet would throw KeyNotFoundException. A null stored value stays null instead
        // of becoming a string.
        var settingValue = _setDeviceSettingsResultConverter.Value
                                                            .Convert(propertiesToSet.Keys.ToList(), requestResult)
                                                            .Select(pair => new DeviceSettingSetResult<int, OperationStatusInfo>
                                                             {
                                                                 Id = pair.Key,
                                                                 Value = propertiesToSet[pair.Key]
                                                                                        ?.ToString(),
                                                                 Result = pair.Value
                                                             })
                                                            .ToList();
        return settingValue;
    }

    /// <summary>
    /// Produces the same ids and values as a real write, but every entry gets the given error and
    /// the controller is not called.
    /// </summary>
    public List<DeviceSettingSetResult<int, OperationStatusInfo>> CreateErrorResult(PasswordPolicySettings settings, OperationStatusInfo error)
    {
        return SetParametersAsPropertiesIds(settings)
               .Select(pair => new DeviceSettingSetResult<int, OperationStatusInfo>
                {
                    Id = pair.Key,
                    Value = pair.Value?.ToString(),
                    Result = error
                })
               .ToList();
    }

    /// <summary>
    /// All nine settings are always added, so every write sends the full policy rather than only
    /// changed fields.
    /// </summary>
    private Dictionary<int, object?> SetParametersAsPropertiesIds(PasswordPolicySettings value)
    {
        var propertiesToSet = new Dictionary<int, object?>();
        propertiesToSet.AddBoolProperty(PasswordPolicySettingsIds.UsePasswordPolicy, value.UsePasswordPolicy);
        propertiesToSet.AddBoolProperty(PasswordPolicySettingsIds.NoMoreTwoIdenticalCharaters,
                                        value.NoMoreTwoIdenticalCharaters);
        propertiesToSet.AddBoolProperty(PasswordPolicySettingsIds.RejectCommonPasswords,
                                        value.RejectCommonPasswords);
        propertiesToSet.AddBoolProperty(PasswordPolicySettingsIds.AtLeastOneUppercase, value.AtLeastOneUppercase);
        propertiesToSet.AddBoolProperty(PasswordPolicySettingsIds.AtLeastOneLowercase, value.AtLeastOneLowercase);
        propertiesToSet.AddBoolProperty(PasswordPolicySettingsIds.AtLeastOneNumber, value.AtLeastOneNumber);
        propertiesToSet.AddBoolProperty(PasswordPolicySettingsIds.AtLeastOneSymbol, value.AtLeastOneSymbol);
        // Unless UseMaximumPasswordAge is exactly true, 0 is sent whatever MaximumPasswordAge
        // holds. For example, Use false with age 30 sends 0, and reading back then gives Use
        // false. The minimum length below follows the same rule.
        propertiesToSet.AddIntProperty(PasswordPolicySettingsIds.MaximumPasswordAge,
                                       value.UseMaximumPasswordAge == true
                                           ? value.MaximumPasswordAge
                                           : 0);
        propertiesToSet.AddIntProperty(PasswordPolicySettingsIds.MinimumPasswordLength,
                                       value.UseMinimumPasswordLength == true
                                           ? value.MinimumPasswordLength
                                           : 0);

        return propertiesToSet;
    }
}
