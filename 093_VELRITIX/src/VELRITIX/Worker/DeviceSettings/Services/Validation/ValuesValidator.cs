/*
 * Validates device setting values against per-property constraints read from an embedded JSON
 * resource, and hands those constraints to callers. GetDeviceConstraints resolves each supported
 * property's min, max, step and length limits by evaluating small prefix expressions such as
 * ["and", ...] or ["supported-param", id, index]. It evaluates them against a ValidationContext
 * built from the device controller, model name and supported parameters, and prunes rule branches
 * that name unsupported properties. Validate walks a DeviceSettingsValues tree through CheckValues
 * and checks each string item's format, range, step and length. It then checks the enabled,
 * visible and selected rules against the values submitted at the same level. The instance keeps
 * the property extractor, supported grids and grid properties between steps, so each public call
 * sets state that later private steps read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.ConstraintsHandler;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.AccessDevice.DeviceController.Utility;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.Converters;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors;
using VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Validation.RegexUtilities;

namespace VELRITIX.Worker.DeviceSettings.Services.Validation
{
    /// <summary>
    /// Implements device settings values validator
    /// </summary>
    public class ValuesValidator : IValuesValidator
    {
        /// <summary>
        /// Comparing server address
        /// </summary>
        private const string ServerNamePattern = @"^(([a-zA-Z0-9]|[a-zA-Z0-9][a-zA-Z0-9\-]*[a-zA-Z0-9])\.)*([A-Za-z0-9]|[A-Za-z0-9][A-Za-z0-9\-]*[A-Za-z0-9])$";
        /// <summary>
        /// Function names that can appear as the first element of a constraint expression array.
        /// EvaluateConstraint dispatches on all of them, while ReplaceSupportedParameterByValue
        /// only knows in, and, or and not.
        /// </summary>
        private const string SupportedParamFunction = "supported-param";
        private const string ModelNameFunction = "model-name";
        private const string SupportedParamIncludesFunction = "sp-includes";
        private const string InFunction = "in";
        private const string AndFunction = "and";
        private const string OrFunction = "or";
        private const string NotFunction = "not";
        /// <summary>
        /// Display values that ChangeInvalidParamName uses to map submitted values onto supported
        /// parameter names, plus the On value Validate accepts for property 31026.
        /// </summary>
        private const string OnValue = "On";
        private const string OffValue = "Off";
        private const string ProhibitValue = "Prohibit";
        private const string BiosFirmwareValue = "BIOS + firmware";
        private const string FaxMemoryRxBoxValue = "FAX memory RX box";
        private const string PrinterOutputValue = "Printer output";
        private const string AllowedValue = "Allowed";
        private const string RejectValue = "Reject";
        private const string IgnoreValue = "Ignore";
        private const string ConfirmValue = "Confirm";
        private const string NotConfirmValue = "Not confirm";

        /// <summary>
        /// Time values are parsed exactly with these patterns, so "09:30" and "9:30" pass while
        /// "24:00", "9:3" or "09:30:00" fail.
        /// </summary>
        private static readonly string[] TimeFormats = new string[] { "HH:mm", "H:mm" };
        /// <summary>
        /// ChangeInvalidParamName turns these values into On for any property id that has no
        /// dedicated branch, except 6128 and 6777.
        /// </summary>
        private static readonly string[] OnEquivalentValues = new string[] { "Each page", "Each set", "On different", "On same" };

        /// <summary>
        /// CheckValues looks up these property ids in the aging template grid when they are missing
        /// from the device's properties and that grid is supported.
        /// </summary>
        private readonly List<int> _agingTemplateDevicePreferenceId = new List<int>() { 30001, 30002, 30003, 30004 };
        /// <summary>
        /// For these property ids, GetConstraintValue fetches the grid request result when
        /// constraints are built for the device properties page.
        /// </summary>
        private readonly List<int> _daysOfInspectionID = new List<int>() { 5030, 5092 };

        /// <summary>
        /// CheckValues skips these property ids without an error when they are not found and their
        /// value prints as an empty string.
        /// </summary>
        private readonly List<int> _addressBookBackupRestoreSt = new List<int> { 617201, 617202 };
        /// <summary>
        /// Integer constraints for the ids in these two lists are replaced by
        /// MaxLengthModelHandler's per-model value, looked up with the id divided by 100 (3130001
        /// becomes 31300, 3130101 becomes 31301).
        /// </summary>
        private readonly List<int> _soundControlScanStapleScanConnectionWithStaple = new List<int> { 3130001, 3130002, 3130003 };
        private readonly List<int> _soundControlScanStapleScanInsertionPosition = new List<int> { 3130101, 3130102, 3130103 };
        /// <summary>
        /// For these ids, a string constraint result is replaced by the second entry of the
        /// property's context values when that entry exists in a string array.
        /// </summary>
        private readonly List<int> _secondTrayIDs = new List<int> { 20114, 5086 };
        /// <summary>
        /// Overwritten at the start of each multi-value Validate call and read by CheckValues for
        /// the aging template lookup.
        /// </summary>
        private Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> _deviceSupportedGrids = new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>();
        /// <summary>
        /// Types for which ValidateConstraints allows min, max and step; any other type with one of
        /// them set throws.
        /// </summary>
        private readonly List<string> _constraintsThatNeedtRetrieveFromDevice = new List<string>() { "uint", "decimals", "width-length" };
        /// <summary>
        /// Reset to an empty map on every CheckValues call and replaced by the aging template
        /// grid's properties when an aging id is resolved there. CheckInArray reads it to test list
        /// values against a grid property's supported parameters.
        /// </summary>
        private Dictionary<int, DeviceCommonSettingInfo> _gridProperties;
        /// <summary>
        /// Assigned by GetDeviceConstraints, because GetConstraintValue reads the extractor from
        /// this field when it needs the grid request result.
        /// </summary>
        private DeviceSettingsPropertiesExtractor propExtractor;
        private string[] timeHMFormats;

        public string[] TimeHMFormats
        {
            get { return timeHMFormats; }
            private set { timeHMFormats = value; }
        }

        #region Private fields

        private readonly ILogger<IValuesValidator> logger;

        #endregion

        #region Constructor

        /// <summary>
        /// Implements constructor of VlaluesValidator class
        /// </summary>
        public ValuesValidator(ILogger<IValuesValidator> logger)
        {
            this.logger = logger;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Get constraints file format Map<PropertyId, Constraints>
        /// </summary>
        /// <param name="deviceController">deviceController</param>
        /// <param name="modelName">device model</param>
        /// <param name="supportedProperty">supportedProperty</param>
        /// <param name="isDevicePropertiesPage">Is this call made from DeviceProperties page</param>
        public Dictionary<int, DevicePropertyConstraints> GetDeviceConstraints(
            IDeviceControllerAdapter deviceController,
            DeviceSettingsPropertiesExtractor propExtractor,
            string modelName, 
            IReadOnlyDictionary<int, DeviceSettingInfo> supportedProperty,
            bool isDevicePropertiesPage = false)
        {
            // Both arguments are checked before any instance state changes, so a rejected call
            // leaves the stored extractor as it was.
            if (deviceController == null)
            {
                this.logger.LogError("GetDeviceConstraints() deviceController is null");

                throw new ArgumentNullException(nameof(deviceController));
            }

            if (string.IsNullOrWhiteSpace(modelName))
            {
                this.logger.LogError("GetDeviceConstraints() modelName is null or empty");

                throw new ArgumentNullException(nameof(modelName));
            }

            this.propExtractor = propExtractor;

            var updatedSupportedProperty = supportedProperty;

            // The context stores the supported parameters of each common setting in place of
            // values, so 'in' conditions evaluated during this call test supported parameters, not
            // submitted values.
            var context = this.CreateConstraintContext(deviceController, modelName, updatedSupportedProperty);

            // Only entries whose property id the device supports are turned into constraints; the
            // shared constraints JSON is parsed once, on first use.
            var constraints = constraintFile.Value.Properties.Where(_ => updatedSupportedProperty.ContainsKey(_.Key));

            var deviceConstraints = new Dictionary<int, DevicePropertyConstraints>();

            foreach (var constraint in constraints)
            {
                // Only max and max length pass the property id, so only they can take the per-id
                // overrides in GetConstraintValue, and only max also gets the device properties
                // page flag.
                var min = this.GetConstraintValue(
                    constraint.Value.Min, context);
                var max = this.GetConstraintValue(
                    constraint.Value.Max, context, constraint.Key, isDevicePropertiesPage);
                var step = this.GetConstraintValue(
                    constraint.Value.Step, context);

                var maxLength = this.GetConstraintValue(
                    constraint.Value.MaxLength, context, constraint.Key);

                var minLength = this.GetConstraintValue(
                    constraint.Value.MinLength, context);

                var numberOfDigits = this.GetConstraintValue(
                    constraint.Value.NumberOfDigits, context);

                // An entry whose limits do not fit its type throws here, which stops the whole
                // call instead of skipping that one property.
                this.ValidateConstraints(
                    constraint.Key, constraint.Value.Type, min, max, step, maxLength, minLength, numberOfDigits);

                // Stays null when the entry lists no per-value rules, and Validate then makes no
                // visible or selected check.
                Dictionary<string, DeviceValueConstraints> valuesConstraints = null;
                if (constraint.Value.Values != null)
                {
                    valuesConstraints = new Dictionary<string, DeviceValueConstraints>();

                    // For each listed value, the first condition whose For is absent or evaluates
                    // to true wins and the rest are ignored; a value with no matching condition
                    // gets no entry.
                    foreach (var conditions in constraint.Value.Values)
                    {
                        foreach (var condition in conditions.Value)
                        {
                            // The For result is cast to bool, so a For expression that evaluates
                            // to a string or int throws InvalidCastException.
                            if (condition.For == null || (bool)this.EvaluateConstraint(condition.For, context))
                            {
                                // Visible, selected and hidden rules are pruned of references to
                                // unsupported properties before they are stored; Validate treats a
                                // visible or selected rule pruned to null as true.
                                valuesConstraints[conditions.Key] = new DeviceValueConstraints(
                                    ValuesValidator.ReplaceSupportedParameterByValue(condition.Visible, updatedSupportedProperty.Keys),
                                    ValuesValidator.ReplaceSupportedParameterByValue(condition.Selected, updatedSupportedProperty.Keys),
                                    ValuesValidator.ReplaceSupportedParameterByValue(condition.Hidden, updatedSupportedProperty.Keys));
                                break;
                            }
                        }
                    }
                }

                // Enabled and not-empty-when are first expanded by the device-controller overload
                // of GetConstraintValue and then pruned. Required-when and invalid-combination are
                // only expanded.
                var enabled = ValuesValidator.ReplaceSupportedParameterByValue(
                    this.GetConstraintValue(deviceController, constraint.Value.Enabled), updatedSupportedProperty.Keys);

                var notEmptyWhen = ValuesValidator.ReplaceSupportedParameterByValue(
                    this.GetConstraintValue(deviceController, constraint.Value.NotEmptyWhen), updatedSupportedProperty.Keys);

                var requiredWhen = this.GetConstraintValue(deviceController, constraint.Value.RequiredWhen);
                var invalidCombination = this.GetConstraintValue(deviceController, constraint.Value.InvalidCombination);

                deviceConstraints[constraint.Key] = new DevicePropertyConstraints(
                    valuesConstraints, constraint.Value.Type, min, max, step,
                    maxLength, minLength, constraint.Value.NotEmpty, enabled, numberOfDigits, notEmptyWhen, requiredWhen, invalidCombination, constraint.Value.CharSet);
            }

            return deviceConstraints;
        }

        /// <summary>
        /// Builds the evaluation context. Settings that are not DeviceCommonSettingInfo, or that
        /// have no supported parameters, are left out, so an 'in' test on them evaluates to true in
        /// CheckInArray.
        /// </summary>
        private ValuesValidator.ValidationContext CreateConstraintContext(
         IDeviceControllerAdapter deviceController, string modelName,
         IReadOnlyDictionary<int, DeviceSettingInfo> supportedProperty)
        {
            var supportedValues = new DeviceSettingsValues();
            foreach (var keyValue in supportedProperty)
            {
                var cp = keyValue.Value as DeviceCommonSettingInfo;
                if (cp != null)
                {
                    if (cp.SupportedParameters?.Count > 0)
                    {
                        supportedValues.Add(
                            keyValue.Key,
                            cp.SupportedParameters);
                    }
                }
            }

            return new ValuesValidator.ValidationContext(
                deviceController, modelName, supportedValues);
        }

        /// <summary>
        /// Expands a three-element array whose third item is an int by swapping that item for the
        /// supported parameters of the property it names. For example, ["in", 10, 20] with property
        /// 20 supporting "A" and "B" becomes ["in", 10, "A", "B"]. Other shapes, and a null
        /// parameter list, come back unchanged.
        /// </summary>
        private object GetConstraintValue(IDeviceControllerAdapter deviceController, object constraintValue)
        {
            if (!(constraintValue is object[] constraintValueArray)
                || constraintValueArray.Count() != 3)
            {
                return constraintValue;
            }

            if (!(constraintValueArray[2] is int index))
            {
                return constraintValue;
            }

            var supportedParams = deviceController.GetSupportedParameters(index);
            if (supportedParams != null)
            {
                var parameterList = new List<object>() { constraintValueArray[0], constraintValueArray[1] };
                parameterList.AddRange(supportedParams);

                return parameterList.ToArray();
            }

            return constraintValue;
        }
        #endregion

        #region devices settings limits
        /// <summary>
        /// Raw JSON text from ResourceManager; both lazies below parse this same text into
        /// different models.
        /// </summary>
        private static readonly Lazy<string> jsonConstrainsFile = ResourceManager.GetConstrains();

        /// <summary>
        /// Parsed once per process on first access. ExecutionAndPublication makes concurrent first
        /// readers wait for a single parse, and a parse exception is cached and rethrown on later
        /// reads.
        /// </summary>
        private static readonly Lazy<ConstraintsFile> constraintFile = new Lazy<ConstraintsFile>(
            () => ValuesValidator.GetConstraintsFile(), LazyThreadSafetyMode.ExecutionAndPublication);
        /// <summary>
        /// Reads the advanced settings section out of the same JSON text.
        /// </summary>
        private static readonly Lazy<AdvancedConstraintsFile> advancedConstraintsFile = new Lazy<AdvancedConstraintsFile>(
            () => ValuesValidator.GetAdvancedConstraintsFile(), LazyThreadSafetyMode.ExecutionAndPublication);

        private static ConstraintsFile GetConstraintsFile()
        {
            return JsonConvert.DeserializeObject<ConstraintsFile>(jsonConstrainsFile.Value);
        }
        private static AdvancedConstraintsFile GetAdvancedConstraintsFile()
        {
            return JsonConvert.DeserializeObject<AdvancedConstraintsFile>(jsonConstrainsFile.Value);
        }

        /// <summary>
        /// Get constraints file format Map<PropertyId, Constraints>
        /// </summary>
        public Dictionary<int, DeviceAdvancedConstraints> GetAdvancedConstraints()
        {
            // Builds constraints for every advanced setting without consulting any device. Min,
            // max, lengths and digit count are cast as plain numbers rather than evaluated as
            // expressions, and step is parsed from its text form.
            var avancedConstraints = new Dictionary<int, DeviceAdvancedConstraints>();
            foreach (var constraint in advancedConstraintsFile.Value.AdvancedSettings)
            {
                var min = (int?)constraint.Value.Min;
                var max = (int?)constraint.Value.Max;
                var step = this.GetDoubleConstraintValue(constraint.Value);

                var maxLength = (int?)constraint.Value.MaxLength;
                var minLength = (int?)constraint.Value.MinLength;
                var numberOfDigits = (int?)constraint.Value.NumberOfDigits;

                // The same consistency rules apply as for device properties, so one inconsistent
                // advanced entry throws and no dictionary is returned.
                this.ValidateConstraints(
                    constraint.Key,
                    constraint.Value.Type,
                    min,
                    max,
                    step,
                    maxLength,
                    minLength,
                    numberOfDigits);

                avancedConstraints.Add(
                    constraint.Key,
                    new DeviceAdvancedConstraints(
                        constraint.Value.Type,
                        min,
                        max,
                        step,
                        maxLength, 
                        minLength, 
                        constraint.Value.NotEmpty,
                        numberOfDigits,
                        constraint.Value.RequiredWhen,
                        constraint.Value.InvalidCombination));
            }

            return avancedConstraints;
        }

        /// <summary>
        /// Get one advanced setting constraints
        /// </summary>
        public AdvancedConstraints GetPropertyConstraints(int propertyId)
        {
            // The properties section takes precedence. The advanced settings section is consulted
            // only when the id is missing there, and null is returned when neither section has it.
            constraintFile.Value.Properties.TryGetValue(propertyId, out var constraint);

            if (constraint == null)
            {
                advancedConstraintsFile.Value.AdvancedSettings.TryGetValue(propertyId, out var constraintAdvance);

                return constraintAdvance;
            }

            return constraint;
        }
        #endregion

        #region Validate device settings and property values

        /// <summary>
        /// Validate device settings values 
        /// </summary>
        /// <param name="values">values for validation</param>
        /// <param name="deviceInfo">device model information, like constraints and supported properties</param>
        /// <param name="errors">out parameter, returns map[key = property id, value = error code]</param>
        /// <returns>false if there was errors, true otherwise</returns> 
        public bool Validate(DeviceSettingsValues values, DeviceSettingsDeviceInfo deviceInfo, out List<KeyValuePair<int, DeviceSettingError>> errors)
        {
            if (values == null)
            {
                this.logger.LogError("Validate() values are null");

                throw new ArgumentNullException(nameof(values));
            }

            if (deviceInfo == null)
            {
                this.logger.LogError("Validate() deviceInfo is null");

                throw new ArgumentNullException(nameof(deviceInfo));
            }

            if (deviceInfo.AllProperties == null)
            {
                this.logger.LogError("Validate()  deviceInfo.AllProperties are null");

                throw new ArgumentException("deviceInfo.AllProperties is null", nameof(deviceInfo));
            }

            // A fresh list is created on each call, so errors never carry over from an earlier
            // validation.
            errors = new List<KeyValuePair<int, DeviceSettingError>>();
            // Stored because CheckValues needs the supported grids to resolve aging template ids.
            this._deviceSupportedGrids = deviceInfo.SupportedGrids;


            //Check values for valid types
            this.CheckValues(values, deviceInfo.AllProperties, errors, deviceInfo.Device.DeviceId);

            // Runs over the same top-level keys after CheckValues. It reports grid ids the device
            // does not support, including keys whose grid row lists CheckValues skipped.
            this.CheckGridValues(values, deviceInfo, errors);

            // Validation failures are logged as a single warning and reported through errors; they
            // never cause an exception here.
            if (errors.Any())
            {
                var errorIDs = errors.Select(_ => _.Key);
                var logErrors = errors.Select(_ => _.Value);

                this.logger.LogWarning("Validate(). Device settings validation errors. Device id - {0}, Errors - {1}, logErrorsKeys - {2}", deviceInfo.Device.DeviceId, string.Join(" ,", logErrors), string.Join(" ,", errorIDs));
            }

            // Returns false as soon as either pass collected any error.
            return !errors.Any();
        }

        /// <summary>
        /// Validate one device setting
        /// </summary>
        /// <param name="uiValue">value for validation</param>
        /// <param name="deviceSettingInfo">device model parameters, like constraints and supported values</param>
        /// <param name="error">validation error if exist</param>
        /// <returns>true if setting is valid, otherwise - false</returns>
        public bool Validate(
            string uiValue, DeviceSettingInfo deviceSettingInfo, DeviceSettingsValues allValues, out DeviceSettingError error, string deviceId = null)
        {
            // A null setting is a caller error and throws, while a null value is an ordinary
            // failure returned as ValueCannotBeNull.
            if (deviceSettingInfo == null)
            {
                this.logger.LogError("Validate() property is null");

                throw new ArgumentNullException("property");
            }

            if (uiValue == null)
            {
                error = DeviceSettingError.ValueCannotBeNull;
                return false;
            }

            var commonProperty = deviceSettingInfo as DeviceCommonSettingInfo;

            // Property 30300 takes its own path. The value is simplified by HomeMenuConverter,
            // parsed as a JSON string array, and rejected only when every item is missing from the
            // supported parameters. For example, with supported {"A"}, ["A","X"] passes, ["X"]
            // fails and [] passes. When supported parameters are null, every item counts as
            // supported.
            if (commonProperty?.PropertyInfo?.Id == 30300)
            {
                var simplifyValue = HomeMenuConverter.SimplifySetValue(uiValue, true);

                string[] tempList;
                try
                {
                    tempList = JsonConvert.DeserializeObject<string[]>(simplifyValue);
                }
                catch
                {
                    // Text that does not parse as a string array after simplification is rejected
                    // outright, unlike the general path below, which falls back to the raw text.
                    error = DeviceSettingError.InvalidValue;
                    return false;
                }

                var totalItems = 0;
                foreach (var choice in tempList)
                {
                    if (commonProperty.SupportedParameters != null && !commonProperty.SupportedParameters.Contains(choice))
                    {
                        totalItems++;
                    }
                }

                // Comparing the count with the length means a single supported item is enough. The
                // constraint, read-only and rule checks further down are never applied to this
                // property.
                if (tempList.Length != 0 && totalItems == tempList.Length)
                {
                    error = DeviceSettingError.NotSupported;
                    return false;
                }

                error = DeviceSettingError.NoError;
                return true;
            }
            //Parse to list for MFP
            string[] params_ = null;
            // Bracketed values are split into items before checking, and the character after the
            // opening bracket picks the shape. An array of arrays is flattened, an array of
            // objects yields every property value, and a flat array is used as is. For example,
            // [["a","b"],["c"]] becomes a, b, c, and "[]" yields no items and passes.
            var tempParams = new List<string>();
            if (uiValue.StartsWith("[") && uiValue.EndsWith("]"))
            {
                try
                {
                    if (uiValue[1].Equals('['))
                    {
                        var subarry = JsonConvert.DeserializeObject<List<string[]>>(uiValue);
                        foreach (var elem in subarry)
                        {
                            foreach (var item in elem)
                            {
                                tempParams.Add(item);
                            }
                        }
                        params_ = tempParams.ToArray();
                    }
                    else if (uiValue[1].Equals('{'))
                    {
                        // Dynamic iteration over the parsed array visits each object and then each
                        // of its properties, collecting each value as text; [{"k":1,"m":"x"}]
                        // yields "1" and "x".
                        dynamic dic = JsonConvert.DeserializeObject(uiValue);
                        foreach (var child in dic)
                        {
                            foreach (var deep in child)
                            {
                                tempParams.Add(deep.Value.ToString());
                            }
                        }
                        params_ = tempParams.ToArray();
                    }
                    else
                    {
                        params_ = JsonConvert.DeserializeObject<String[]>(uiValue);
                    }
                }
                catch
                {
                    // Any parse failure falls back to checking the whole text as one item, so
                    // malformed JSON is not rejected at this point.
                    params_ = new string[1];
                    params_[0] = uiValue;
                }
            }
            else
            {
                params_ = new string[1];
                params_[0] = uiValue;
            }

            // Items are checked one by one, and the first failing check returns with its error.
            foreach (var value in params_)
            {
                // The supported-parameter check runs only when the property info says its
                // supported parameters list the allowed values. Each item is first passed through
                // ChangeInvalidParamName, so on property 60125, for example, "Allowed" is compared
                // as On and anything else as Off.
                var commonPropertyInfo = deviceSettingInfo.PropertyInfo as CommonPropertyInfo;
                if (commonPropertyInfo != null && commonPropertyInfo.SPContainsValuesList)
                {
                    var supportedValue = deviceSettingInfo as DeviceCommonSettingInfo;
                    // Because && binds tighter than ||, the Button prefix is excused only for the
                    // customize panel ids, while the Application and CustomizeButton prefixes are
                    // excused for any property. An excused item returns success at once, skipping
                    // later items and every constraint check.
                    if (supportedValue != null && supportedValue.SupportedParameters != null &&
                     !supportedValue.SupportedParameters.Contains(
                      this.ChangeInvalidParamName(
                       value, deviceSettingInfo.PropertyInfo.Id, deviceId, supportedValue.SupportedParameters)))
                    {
                        // Ignore if its customized value for CustomizePanelSetting and FunctionKeySettings
                        if ((DevicePropertyList._customizePanelFunctionKeySettings.Contains(commonPropertyInfo.Id)
                          && value.StartsWith(HomeMenuMainFunctionalityAreaItemType.Button.ToString()))
                         || value.StartsWith(HomeMenuMainFunctionalityAreaItemType.Application.ToString())
                         || value.StartsWith(HomeMenuMainFunctionalityAreaItemType.CustomizeButton.ToString())
                         || commonPropertyInfo.Id == 31026 && value.Equals(OnValue)) // Ignore if its Job Sep. value for memory warning handling
                        {
                            error = DeviceSettingError.NoError;
                            return true;
                        }

                        // One unsupported item rejects the whole value.
                        error = DeviceSettingError.NotSupported;
                        return false;
                    }
                }

                // Without constraints the item is accepted, but the loop continues so later items
                // still get the supported-parameter check.
                if (deviceSettingInfo.Constraints == null)
                {
                    error = DeviceSettingError.NoError;
                    continue;
                }

                int valueInt;
                // A format failure returns with the error that TryParseValueWithType set.
                if (!this.TryParseValueWithType(value, deviceSettingInfo.Constraints.Type, out valueInt, out error))
                {
                    return false;
                }

                // Decimals are compared using their parsed double, and every other type uses
                // valueInt. For example, "2.5" with min 1 and max 3 passes as 2.5 under decimals.
                double valueNumber = deviceSettingInfo.Constraints.Type == "decimals" && double.TryParse(value, out var parsedDecimal) ? parsedDecimal : valueInt;

                if (deviceSettingInfo.Constraints.Min.HasValue && valueNumber < deviceSettingInfo.Constraints.Min)
                {
                    error = DeviceSettingError.ValueLessThanMinimumAllowed;
                    return false;
                }

                if (deviceSettingInfo.Constraints.Max.HasValue && valueNumber > deviceSettingInfo.Constraints.Max)
                {
                    error = DeviceSettingError.ValueGreaterThanMaximumAllowed;
                    return false;
                }

                // Step counts from min and does not apply to decimals. With min 10 and step 5, the
                // value 20 passes because (20 - 10) % 5 is 0, while 22 fails.
                if (deviceSettingInfo.Constraints.Step != null && deviceSettingInfo.Constraints.Type != "decimals")
                {
                    var stepValue = (valueInt - deviceSettingInfo.Constraints.Min) % deviceSettingInfo.Constraints.Step;
                    if (stepValue != 0)
                    {
                        error = DeviceSettingError.ValueIsNotMultipleOfStep;
                        return false;
                    }
                }

                // Length limits apply to each item's own length, not to the whole submitted text
                // when it was an array.
                if (deviceSettingInfo.Constraints.MaxLength.HasValue &&
                 value.Length > deviceSettingInfo.Constraints.MaxLength)
                {
                    error = DeviceSettingError.ValueLengthGreaterThanMaximumAllowed;
                    return false;
                }
                if (deviceSettingInfo.Constraints.MinLength.HasValue &&
                 value.Length < deviceSettingInfo.Constraints.MinLength)
                {
                    error = DeviceSettingError.ValueLengthLessThanMinimumAllowed;
                    return false;
                }
                // The remaining checks run only for a DeviceCommonSettingInfo whose constraints
                // are DevicePropertyConstraints.
                var prDevice = deviceSettingInfo as DeviceCommonSettingInfo;
                var contraintsDevice = deviceSettingInfo.Constraints as DevicePropertyConstraints;
                if (prDevice != null && contraintsDevice != null)
                {
                    // Read-only is tested after the format and range checks, so an out-of-range
                    // value on a read-only setting reports the range error instead.
                    if (prDevice.ReadOnly)
                    {
                        // Read only because of device does not support setting apply
                        error = DeviceSettingError.ReadOnly;
                        return false;

                    }

                    // The context here holds only the values submitted alongside this setting, so
                    // 'in' tests inside the enabled rule read what the caller is sending, not the
                    // device's supported parameters.
                    if (contraintsDevice.Enabled != null)
                    {
                        if (value != null)
                        {
                            if (!(bool)this.EvaluateConstraint(contraintsDevice.Enabled, new ValidationContext(null, null, allValues)))
                            {
                                // Read only because of some constraint rules
                                error = DeviceSettingError.ReadOnlyDueConstraints;
                                return false;
                            }
                        }
                    }

                    DeviceValueConstraints valueConstraints;
                    // Per-value rules are looked up by the raw item, not by its mapped name. When
                    // both rules fail, invisibility is reported first.
                    if (contraintsDevice.Values != null && contraintsDevice.Values.TryGetValue(value, out valueConstraints))
                    {
                        var constraintsContext = new ValidationContext(null, null, allValues);
                        var selected = valueConstraints.Selected != null ? (bool)this.EvaluateConstraint(valueConstraints.Selected, constraintsContext) : true;
                        var visible = valueConstraints.Visible != null ? (bool)this.EvaluateConstraint(valueConstraints.Visible, constraintsContext) : true;
                        if (!visible)
                        {
                            // Property value needed to be invisible
                            error = DeviceSettingError.InvisibleValue;
                            return false;
                        }
                        else if (!selected)
                        {
                            // Property value needed to be not selectable
                            error = DeviceSettingError.NotSelectableValue;
                            return false;
                        }
                    }

                }
            }

            // Reached when every item passed, or when there were no items at all.
            error = DeviceSettingError.NoError;
            return true;
        }

        #endregion

        #region Private Methods
        /// <summary> Replace property Id by it number value (define in supported parameters)
        /// in "enabled", "notEmptyWhen", "requiredWhen" constraints </summary> 
        ///<Param name="deviceSettingsValues">device settings from attached device</Param>
        private static object ReplaceSupportedParameterByValue(object constraintValue, IEnumerable<int> deviceSettingsValues)
        {
            // Prunes a rule tree so that it names only supported properties. An 'in' on an
            // unsupported id becomes null, and 'and' or 'or' drop null arguments, then collapse to
            // the single survivor or to null. ["and", ["in", 5, "On"], ["in", 9, "Off"]] with only
            // 5 supported becomes ["in", 5, "On"]. Any other function name throws.
            if (!(constraintValue is object[] constraintConditions))
            {
                return constraintValue;
            }

            int requiredTypeIndex;

            var constraintType = (string)constraintConditions[0];
            switch (constraintType)
            {
                case InFunction:
                    requiredTypeIndex = (int)constraintConditions[1];
                    if (!deviceSettingsValues.Contains(requiredTypeIndex))
                    {
                        return null;
                    }
                    break;
                case AndFunction:
                case OrFunction:
                    var condition = new List<object>() { (string)constraintConditions[0] };
                    foreach (var constraintArg in constraintConditions.Skip(1))
                    {
                        var updatedConstraintArg = ValuesValidator.ReplaceSupportedParameterByValue(
                            constraintArg, deviceSettingsValues);
                        if (updatedConstraintArg != null)
                        {
                            condition.Add(updatedConstraintArg);
                        }
                    }
                    // An 'and' or 'or' with one argument left equals that argument, and with none
                    // left the rule is dropped.
                    if (condition.Count == 1)
                    {
                        return null;
                    }
                    else if (condition.Count == 2)
                    {
                        return condition[1];
                    }

                    return condition.ToArray();
                // The pruned argument is used only for the null test; when it survives, the
                // original 'not' array is returned.
                case NotFunction:
                    var newConstraint = ValuesValidator.ReplaceSupportedParameterByValue(
                        constraintConditions[1], deviceSettingsValues);
                    if (newConstraint == null)
                    {
                        return null;
                    }
                    break;
                default:
                    throw new Exception("Removing unsupported properties conditions not added for: " + constraintConditions[0]?.ToString());
            }

            return constraintConditions;
        }

        /// <summary>
        /// Evaluates a prefix expression recursively. A non-array is its own value, and an array
        /// dispatches on its first element. supported-param yields a string; sp-includes,
        /// model-name and in yield bools; and, or and not combine arguments through
        /// Convert.ToBoolean, with and/or stopping at the first decisive argument. ["not", ["in",
        /// 7, "On"]] with property 7 set to "Off" gives true.
        /// </summary>
        private object EvaluateConstraint(object constraintValue, ValidationContext context)
        {
            if (!(constraintValue is object[] constraintValueArray))
            {
                return constraintValue;
            }

            var function = constraintValueArray.FirstOrDefault() as string;
            switch (function)
            {
                case SupportedParamFunction:
                    return this.ParseConstraintArray(constraintValueArray, context.GetDeviceController());
                case SupportedParamIncludesFunction:
                    return ValuesValidator.CheckSupportedParameter(constraintValueArray, context.GetDeviceController());
                case ModelNameFunction:
                    // True when any element of the array, the function name included, equals the
                    // context's model name.
                    return constraintValueArray.Contains((object)context.GetModelName());
                case InFunction:
                    return this.CheckInArray(constraintValueArray, context.GetValues());
                case AndFunction:
                    return constraintValueArray.Skip(1).All(argument => Convert.ToBoolean(this.EvaluateConstraint(argument, context)));
                case OrFunction:
                    return constraintValueArray.Skip(1).Any(argument => Convert.ToBoolean(this.EvaluateConstraint(argument, context)));
                case NotFunction:
                    if (constraintValueArray.Length != 2)
                    {
                        throw new Exception("Invalid format: 'not; operator in constraints.json expects only 1 argument");
                    }

                    return !Convert.ToBoolean(this.EvaluateConstraint(constraintValueArray[1], context));
                default:
                    throw new Exception(string.Format("Unknown function '{0}' in constraints json", function));
            }
        }

        /// <summary>
        /// Resolves a numeric constraint to an int or null. A literal int is kept, except for ids
        /// in the two staple lists, which take MaxLengthModelHandler's per-model value. An
        /// expression is evaluated: an int result is used as is, and a string is parsed with
        /// int.Parse after the grid and second-tray overrides. Any other result, such as a bool, is
        /// logged and throws.
        /// </summary>
        private int? GetConstraintValue(object constraintValue, ValidationContext context, int? propertyID = null, bool isDevicePropertiesPage = false)
        {
            RequestResult grids = null;
            // The grid request is made before the null check, so for these ids it runs even when
            // the constraint itself is absent.
            if (propertyID != null)
            {
                if (isDevicePropertiesPage && this._daysOfInspectionID.Contains((int)propertyID))
                {
                    grids = this.propExtractor.GetRequestResult((int)propertyID);
                }
            }

            if (constraintValue == null)
            {
                return null;
            }

            if (constraintValue is int)
            {
                if (propertyID != null
                 && (this._soundControlScanStapleScanConnectionWithStaple.Contains((int)propertyID)
                 || this._soundControlScanStapleScanInsertionPosition.Contains((int)propertyID)))
                {
                    return MaxLengthModelHandler.Instance.GetMaxLength(
                     context.GetModelName(), (int)propertyID / 100);
                }

                return (int)constraintValue;
            }

            var parsedValue = this.EvaluateConstraint(constraintValue, context);
            if (parsedValue is int)
            {
                return (int)parsedValue;
            }
            else if (parsedValue is string)
            {
                if (propertyID != null)
                {
                    if (isDevicePropertiesPage && grids != null && !(grids is ErrorResult))
                    {
                        // int.Parse throws FormatException on non-numeric text; the parsed number
                        // is only GetCorrectIntValue's fallback.
                        return this.GetCorrectIntValue((int)propertyID, grids, int.Parse((string)parsedValue));
                    }
                    else if (this._secondTrayIDs.Contains((int)propertyID)
                     && context.GetValues().ContainsKey(
                      (int)propertyID) &&
                     context.GetValues().TryGetValue(
                      (int)propertyID, out var obj))
                    {
                        var supportedValue = obj as string[];
                        if (supportedValue != null && supportedValue.Length >= 2)
                        {
                            return int.Parse(supportedValue[1]);
                        }
                    }
                }

                return int.Parse((string)parsedValue);
            }

            var errorMessage = string.Format("Int or string expected, actual: {0}", constraintValue ?? "null");
            logger.LogError(errorMessage);
            throw new Exception(errorMessage);
        }

        /// <summary>
        /// Takes the device-reported period from the grid result. 5030 reads Index[3] and 5092
        /// reads element [2] of the list at Index[1]. Any other id, or a 5092 whose Index[1] is not
        /// a list, returns 0, not parsedValue. A short index or list falls back to parsedValue.
        /// </summary>
        private int GetCorrectIntValue(int propertyID, RequestResult grids, int parsedValue)
        {
            var correctedValue = 0;
            switch (propertyID)
            {
                case 5030://Days of inspection Inspection Execution Period
                    if (grids != null && grids.Index?.Count > 1)
                    {
                        try
                        {
                            // The element must be a boxed int; an element of another type raises
                            // InvalidCastException, which these handlers do not catch.
                            correctedValue = (int)grids.Index[3];
                        }
                        catch (IndexOutOfRangeException)
                        {
                            correctedValue = parsedValue;
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            correctedValue = parsedValue;
                        }
                    }
                    else
                    {
                        correctedValue = parsedValue;
                    }
                    break;
                case 5092://Inspection Execution Period
                    if (grids != null && grids.Index?.Count > 1)
                    {
                        try
                        {
                            if (grids.Index[1] is IList)
                            {
                                // Copying into an ArrayList gives indexed access to any
                                // ICollection; index 2 is the third entry of the inner list.
                                correctedValue = (int)new ArrayList((ICollection)grids.Index[1])[2];
                            }
                        }
                        catch (IndexOutOfRangeException)
                        {
                            correctedValue = parsedValue;
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            correctedValue = parsedValue;
                        }
                    }
                    else
                    {
                        correctedValue = parsedValue;
                    }
                    break;
            }
            return correctedValue;

        }

        /// <summary>
        /// Accepts ['supported-param', id] or ['supported-param', id, index] with int arguments and
        /// returns that supported parameter, using index 0 when it is omitted. ['supported-param',
        /// 12, 1] with parameters ["0", "99"] returns "99", which GetConstraintValue parses as 99.
        /// A wrong shape, a missing list or an out-of-range index is logged and throws
        /// ArgumentException.
        /// </summary>
        private string ParseConstraintArray(object[] constraintValueArray, IDeviceControllerAdapter deviceController)
        {
            if (constraintValueArray.Length != 3 || !(constraintValueArray[1] is int) || !(constraintValueArray[2] is int))
            {
                if (constraintValueArray.Length != 2 || !(constraintValueArray[1] is int))
                {
                    var error = string.Format("Expected ['supported-param', {{paramId}}, {{index}}], actual: [{0}]", string.Join(",", constraintValueArray));
                    this.logger.LogError(error);
                    throw new ArgumentException(error);
                }
            }
            var parameterID = (int)constraintValueArray[1];

            var supportedParamIndex = constraintValueArray.Length == 3 ? (int)constraintValueArray[2] : 0;
            var supportedParams = deviceController.GetSupportedParameters(parameterID);
            if (supportedParams == null || supportedParamIndex >= supportedParams.Length || supportedParamIndex < 0)
            {
                var error = string.Format("Supported parameters '{0}' not found or index '{1}' out of range", parameterID, supportedParamIndex);
                this.logger.LogError(error);
                throw new ArgumentException(error);
            }

            return supportedParams[supportedParamIndex];
        }

        /// <summary>
        /// True when any element from position 2 onward is among the supported parameters of the
        /// property at position 1; a missing or empty list gives false. Position 1 must be a boxed
        /// int and later elements strings, or the casts throw.
        /// </summary>
        private static bool CheckSupportedParameter(object[] constraintValueArray, IDeviceControllerAdapter deviceController)
        {
            var parameterID = (int)constraintValueArray[1];
            var supportedParams = deviceController.GetSupportedParameters(parameterID);
            if (supportedParams == null || supportedParams.Length == 0)
            {
                return false;
            }

            for (int index = 2; index < constraintValueArray.Length; ++index)
            {
                if (Array.IndexOf(supportedParams, (string)constraintValueArray[index]) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tests whether the value of the property at position 1 is one of the values from position
        /// 2 onward, and a property absent from the values counts as a match. A bracketed JSON
        /// string matches when any of its elements is listed, and "[]" counts as a match. A list
        /// such as {"Off", "Auto"} matches ['in', 7, "Auto"] through the intersection below.
        /// </summary>
        private bool CheckInArray(object[] constraintValueArray, DeviceSettingsValues initialValues)
        {
            string[] initialValueArray = null;

            if (constraintValueArray.Length <= 1 || !(constraintValueArray[1] is int))
            {
                string error = "'in' function requires first parameter to be propertyId";
                this.logger.LogError(error);
                throw new Exception(error);
            }

            var propertyId = (int)constraintValueArray[1];
            bool valueMatchesCondition = true;

            //for Device Properties Page - Start
            if (initialValues.TryGetValue(propertyId, out var obj))
            {
                var initValId = obj != null ? obj.ToString() : string.Empty;
                if (obj != null && initValId.StartsWith("[") && initValId.EndsWith("]"))
                {
                    try
                    {
                        initialValueArray = JsonConvert.DeserializeObject<String[]>(obj.ToString());
                    }
                    catch
                    {
                        initialValueArray = new string[1];
                        initialValueArray[0] = obj.ToString();
                    }

                    for (int i = 0; i < initialValueArray.Length; i++)
                    {
                        if (valueMatchesCondition = constraintValueArray.Skip(2).Contains(initialValueArray[i]))
                        {
                            return valueMatchesCondition = true;
                        }
                    }
                }
                else
                {
                    valueMatchesCondition = constraintValueArray.Skip(2).Contains(obj);
                }
            }

            if (valueMatchesCondition == false)
            {
                if (initialValues != null && initialValues.TryGetValue(propertyId, out var initialValue))
                {
                    var conditionValues = constraintValueArray.Skip(2);
                    // A plain string is IEnumerable too, so it lands here and is intersected as
                    // characters against string conditions, which never match. A grid property
                    // instead tests only the first condition value against its supported
                    // parameters.
                    if (initialValue is IEnumerable list)
                    {
                        //for Grids
                        if (this._gridProperties != null && this._gridProperties.ContainsKey(propertyId))
                        {
                            return this._gridProperties[propertyId].SupportedParameters.Contains(
                             conditionValues.FirstOrDefault().ToString());
                        }

                        var cast = list.Cast<object>();

                        return conditionValues.Intersect(cast).Any();
                    }

                    return conditionValues.Contains(initialValue);
                }

                return true;
            }

            return valueMatchesCondition;
            //for Device Properties Page - End
        }

        /// <summary>
        /// Checks one level of submitted values and appends errors keyed by property id. Grid row
        /// lists are skipped. Strings go to the single-value Validate. String lists are first
        /// checked against MaxMultipleValues and for duplicates. Nested maps recurse with the same
        /// property map, and any other value type is InvalidValue.
        /// </summary>
        private void CheckValues(
            DeviceSettingsValues values,
            Dictionary<int, DeviceSettingInfo> properties,
            List<KeyValuePair<int, DeviceSettingError>> errors,
            string deviceId = null)
        {
            // Reset on every call, recursive ones included, so a nested level starts without the
            // aging template grid its parent may have set.
            this._gridProperties = new Dictionary<int, DeviceCommonSettingInfo>();
            foreach (var keyValue in values)
            {
                if (keyValue.Value is List<DeviceSettingsValues>)
                {
                    continue;
                }

                var property = this.FindProperty(keyValue.Key, properties);
                if (property == null)
                {
                    if (this._agingTemplateDevicePreferenceId.Contains(keyValue.Key)
                        && this._deviceSupportedGrids.ContainsKey(DeviceSettingsGridId.AgingTemplate))
                    {
                        this._gridProperties = this._deviceSupportedGrids[DeviceSettingsGridId.AgingTemplate].Properties;
                        property = this.FindProperty(keyValue.Key, this._gridProperties);
                    }
                    else
                    {
                        // An empty value for these ids is accepted even though no matching
                        // property exists.
                        if (this._addressBookBackupRestoreSt.Contains(keyValue.Key) && keyValue.Value.ToString() == "")
                        {
                            continue;
                        }

                        errors.Add(new KeyValuePair<int, DeviceSettingError>(keyValue.Key, DeviceSettingError.NotSupported));
                        continue;
                    }
                }

                if (keyValue.Value is string stringValue)
                {
                    if (!this.Validate(stringValue, property, values, out var validationError, deviceId))
                    {
                        errors.Add(new KeyValuePair<int, DeviceSettingError>(keyValue.Key, validationError));
                    }
                }
                else if (keyValue.Value is List<string> listValue)
                {
                    var commonPropertyInfo = property.PropertyInfo as CommonPropertyInfo;
                    // A limit of 0 rejects any list, even a single-item one. With a limit of 2,
                    // three items give TooManyValues and ["A","A"] gives DuplicateValues. Only the
                    // first of these three errors applies, and the items are validated
                    // individually only when none does.
                    if (commonPropertyInfo != null && commonPropertyInfo.MaxMultipleValues == 0)
                    {
                        errors.Add(new KeyValuePair<int, DeviceSettingError>(keyValue.Key, DeviceSettingError.MultipleValuesNotAllowed));
                    }
                    else if (commonPropertyInfo != null && listValue.Count > commonPropertyInfo.MaxMultipleValues)
                    {
                        errors.Add(new KeyValuePair<int, DeviceSettingError>(keyValue.Key, DeviceSettingError.TooManyValues));
                    }
                    else if (listValue.Count > listValue.Distinct().Count())
                    {
                        errors.Add(new KeyValuePair<int, DeviceSettingError>(keyValue.Key, DeviceSettingError.DuplicateValues));
                    }
                    else
                    {
                        foreach (var item in listValue)
                        {
                            // List items are validated without the device id, so the external
                            // address book mapping for property 30800 is not applied to them.
                            if (!this.Validate(item, property, values, out var itemError, null))
                            {
                                errors.Add(new KeyValuePair<int, DeviceSettingError>(keyValue.Key, itemError));
                            }
                        }
                    }
                }
                else if (keyValue.Value is DeviceSettingsValues subValues)
                {
                    // Inside the nested call, the enabled and per-value rules see only the nested
                    // map as the submitted values, while errors go to the same shared list.
                    this.CheckValues(subValues, properties, errors, deviceId);
                }
                else
                {
                    errors.Add(new KeyValuePair<int, DeviceSettingError>(keyValue.Key, DeviceSettingError.InvalidValue));
                }
            }
        }

        /// <summary>
        /// Used for the aging template grid and returns null for an absent id.
        /// </summary>
        private DeviceSettingInfo FindProperty(int propertyId, Dictionary<int, DeviceCommonSettingInfo> properties)
        {
            DeviceCommonSettingInfo property = null;
            if (properties.ContainsKey(propertyId))
            {
                property = properties[propertyId];
            }

            return property;
        }

        /// <summary>
        /// Checks the top-level map first, then searches each complex property's subproperties
        /// depth-first, returning the first match, or null when no level has the id.
        /// </summary>
        private DeviceSettingInfo FindProperty(int propertyId, Dictionary<int, DeviceSettingInfo> properties)
        {
            if (!properties.TryGetValue(propertyId, out var property))
            {
                foreach (DeviceComplexSettingInfo complexProperty in properties.Values.Where(_ => _ is DeviceComplexSettingInfo))
                {
                    property = this.FindProperty(propertyId, complexProperty.Subproperties);
                    if (property != null)
                    {
                        break;
                    }
                }
            }

            return property;
        }

        /// <summary>
        /// Checks the text format for the constraint type. Only "uint" and "width-length" set
        /// valueInt, and other types leave it at 0. Empty text passes for
        /// email, server-name and IPv4. Unknown types pass.
        /// </summary>
        private bool TryParseValueWithType(string value, string type, out int valueInt, out DeviceSettingError error)
        {
            valueInt = 0;
            switch (type)
            {
                case "width-length":
                case "uint":
                    // int.TryParse accepts a leading sign and surrounding whitespace, so "-5"
                    // parses here and is left to the min check.
                    if (!int.TryParse(value, out valueInt))
                    {
                        error = DeviceSettingError.InvalidNumber;
                        return false;
                    }
                    break;
                case "decimals":
                    // The parsed double is discarded; Validate parses the text again to compare it
                    // with min and max.
                    if (!double.TryParse(value, out var valueDouble))
                    {
                        error = DeviceSettingError.InvalidDecimal;
                        return false;
                    }
                    break;
                case "uintstring":
                    // uintstring keeps the value as text, so leading zeros such as "007" pass and
                    // there is no numeric limit.
                    if (!ValuesValidator.IsUintString(value))
                    {
                        error = DeviceSettingError.InvalidNumber;
                        return false;
                    }
                    break;
                case "email":
                    if (value != string.Empty && !this.IsValidEmail(value))
                    {
                        error = DeviceSettingError.InvalidEmail;
                        return false;
                    }
                    break;
                case "server-name":
                    if (value != string.Empty && !Regex.IsMatch(value, ServerNamePattern))
                    {
                        error = DeviceSettingError.InvalidServerName;
                        return false;
                    }
                    break;
                case "ipv4-address":
                case "ipv4-subnet-mask":
                    if (value != string.Empty)
                    {
                        // A subnet mask is checked only as IPv4 address text, so its bit pattern
                        // is not tested; IPv6 text fails the address family check.
                        if (!IPAddress.TryParse(value, out var address) || address.AddressFamily != AddressFamily.InterNetwork)
                        {
                            error = type == "ipv4-address" ? DeviceSettingError.InvalidIpAddress : DeviceSettingError.InvalidSubnetMask;
                            return false;
                        }
                    }
                    break;
                case "time":
                    if (!DateTime.TryParseExact(value, TimeFormats, null, DateTimeStyles.None, out var time))
                    {
                        error = DeviceSettingError.InvalidTime;
                        return false;
                    }
                    break;
            }

            error = DeviceSettingError.NoError;
            return true;
        }

        /// <summary>
        /// Accepts only the ASCII digits 0 to 9, so signs, spaces and decimal points fail; an empty
        /// string passes because the loop never runs.
        /// </summary>
        private static bool IsUintString(string value)
        {
            foreach (var character in value)
            {
                if (character < '0' || character > '9' || character == '+')
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsValidEmail(string value)
        {
            return new EmailValidator().IsValidEmail(value);
        }

        /// <summary>
        /// Treats each top-level key as a possible grid id. A key that names a defined
        /// DeviceSettingsGridId member but is missing from the device's supported grids is reported
        /// as NotSupported; other keys are ignored.
        /// </summary>
        private void CheckGridValues(DeviceSettingsValues values, DeviceSettingsDeviceInfo deviceInfo, List<KeyValuePair<int, DeviceSettingError>> errors)
        {
            if (values == null)
            {
                return;
            }

            foreach (var keyValue in values)
            {
                var gridId = (DeviceSettingsGridId)keyValue.Key;
                if (Enum.IsDefined(typeof(DeviceSettingsGridId), gridId.ToString()) && !deviceInfo.SupportedGrids.ContainsKey(gridId))
                {
                    errors.Add(new KeyValuePair<int, DeviceSettingError>((int)gridId, DeviceSettingError.NotSupported));
                }
            }
        }
        #endregion

        #region Private methods for constraints

        /// <summary>
        /// Rejects inconsistent constraint definitions by logging and throwing: step needs min,
        /// number of digits needs uint, and min, max or step need uint, decimals or width-length.
        /// Length limits are not allowed on uint. For example, uint with max 10 and step 2 but no
        /// min throws on the first rule.
        /// </summary>
        private void ValidateConstraints(int propertyId, string type, int? min, int? max, double? step, int? maxLength, int? minLength, int? numberDigits)
        {
            if (step.HasValue && !min.HasValue)
            {
                string message = $"GetDeviceConstraints() 'Step' constraint can be defined only with 'min' constraint, property='{propertyId}'";
                this.logger.LogError(message);
                throw new Exception(message);
            }

            if (numberDigits.HasValue && type != "uint")
            {
                string message = $"GetDeviceConstraints()  numberOfDigits can be defined only with type='uint' , property='{propertyId}'";
                this.logger.LogError(message);
                throw new Exception(message);
            }

            if ((min.HasValue || max.HasValue || step.HasValue) && !this._constraintsThatNeedtRetrieveFromDevice.Contains(type))
            {
                string message = $"GetDeviceConstraints() Min, Max, Step can be defined only with type='uint' or 'decimal', property='{propertyId}'";
                this.logger.LogError(message);
                throw new Exception(message);
            }

            if (maxLength.HasValue && type == "uint")
            {
                string message = $"GetDeviceConstraints() maxLength can be defined only for string type, property='{propertyId}'";
                this.logger.LogError(message);
                throw new Exception(message);
            }

            if (minLength.HasValue && type == "uint")
            {
                string message = $"GetDeviceConstraints() minLength can be defined only for string type, property='{propertyId}'";
                this.logger.LogError(message);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Get step value from configuration file.
        /// </summary>
        /// <param name="constraint">constraint</param>
        /// <returns>step value</returns>
        private double? GetDoubleConstraintValue(AdvancedConstraints constraint)
        {
            // Step is read through its text form, so it may be held as a number or as numeric
            // text; double.Parse throws on anything else.
            return constraint.Step == null ? null : (double?)double.Parse(constraint.Step.ToString());
        }

        /// <summary>
        /// Replace value by GUI expected format. "values" key from constraints configuration
        /// </summary>
        /// <param name="value">value for replacement</param>
        /// <param name="propertyId">property id</param>
        /// <param name="deviceId">device id</param>
        /// <param name="supportedValues">supported values of the property</param>
        /// <returns></returns>
        private string ChangeInvalidParamName(string value, int propertyId, string deviceId, IReadOnlyList<string> supportedValues)
        {
            var returnValue = value;
            /* Mapping for changing invalid parameter name that return from device so GUI can display it correctly */
            if (propertyId == 60041)
            {
                // Property 60041 maps Prohibit to On and every other value to Off.
                returnValue = value.Equals(ProhibitValue) ? OnValue : OffValue;
            }
            else if (propertyId == 30800) //Change value for TempIDSort
            {
                //Email has index of Email Address so need to replace it in display in order to pass validation
                if (!supportedValues.Contains(value) && deviceId != null)
                {
                    // Only values not already supported are remapped, and only when a device id is
                    // supplied.
                    returnValue = this.ChangeEmailFromExternalAddress(value, deviceId);
                }
            }
            else if (propertyId == 5087)
            {
                //For mapping in CV and validation.
                if (value.Equals(FaxMemoryRxBoxValue))
                {
                    // The value is swapped for the case-insensitively equal supported entry, or
                    // null when there is none, and Contains(null) then fails the check.
                    returnValue = supportedValues.FirstOrDefault(x => x.ToLower().Equals(value.ToLower()));
                }
            }
            else if (propertyId == 6131)
            {
                if (value.Equals(PrinterOutputValue))
                {
                    returnValue = supportedValues.FirstOrDefault(x => x.ToLower().Equals(value.ToLower()));
                }
            }
            else if (propertyId == 60125)
            {
                // Properties 60125, 60287, 60370 and 60378 each map one value to On or Off and
                // every other value to the opposite.
                if (value.Equals(AllowedValue))
                {
                    returnValue = OnValue;
                }
                else
                {
                    returnValue = OffValue;
                }
            }
            else if (propertyId == 60287)
            {
                if (value.Equals(RejectValue))
                {
                    returnValue = OffValue;
                }
                else
                {
                    returnValue = OnValue;
                }
            }
            else if (propertyId == 60370)
            {
                if (value.Equals(IgnoreValue))
                {
                    returnValue = OffValue;
                }
                else
                {
                    returnValue = OnValue;
                }
            }
            else if (propertyId == 60378)
            {
                if (value.Equals(BiosFirmwareValue))
                {
                    returnValue = OnValue;
                }
                else
                {
                    returnValue = OffValue;
                }
            }
            else if (propertyId == 60215)
            {
                // Property 60215 maps On and Off to Confirm and Not confirm and leaves any other
                // value unchanged.
                if (value.Equals(OnValue))
                {
                    returnValue = ConfirmValue;
                }
                else if (value.Equals(OffValue))
                {
                    returnValue = NotConfirmValue;
                }
            }
            else if (propertyId != 6128 && propertyId != 6777 && OnEquivalentValues.Contains(value))
            {
                returnValue = OnValue;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds a new extractor for the device, reads its external address books, and records
        /// each book's enabled flag as ON or OFF beside its name at the same position.
        /// ExternalAddressBookMapper then maps the value, and the original value is kept when the
        /// mapper returns null.
        /// </summary>
        private string ChangeEmailFromExternalAddress(string value, string deviceId)
        {
            if (value != null)
            {
                var deviceAdaptorFilter = new DeviceAdaptorParamsProvider();
                var deviceSettingsPropertiesExtractor = new DeviceSettingsPropertiesExtractor(deviceAdaptorFilter.GetAdaptorParams(deviceId));
                var result = deviceSettingsPropertiesExtractor.GetExternalAddressBook();

                var enabled = new ArrayList();
                var addressBookName = new ArrayList();

                if (result != null)
                {
                    switch (result)
                    {
                        // An error result leaves both lists empty before the mapper is called.
                        case ErrorResult _:
                            break;
                        default:
                            // Each element is cast to ExtAddressBook, and a missing Enable counts
                            // as OFF.
                            foreach (ExtAddressBook item in result.VectorValue)
                            {
                                if (item.Enable.GetValueOrDefault())
                                {
                                    enabled.Add("ON");
                                }
                                else
                                {
                                    enabled.Add("OFF");
                                }
                                addressBookName.Add(item.AddressBookName);
                            }
                            break;
                    }
                }

                var newConstraint = new ExternalAddressBookMapper(enabled, addressBookName).ConvertToOriginalName(value);
                if (newConstraint != null)
                {
                    return newConstraint;
                }
            }
            return value;
        }
        #endregion

        #region Private subclasses

        /// <summary>
        /// Read-only bundle passed through expression evaluation. GetDeviceConstraints fills all
        /// three parts, while Validate supplies only the submitted values and leaves the controller
        /// and model name null.
        /// </summary>
        private class ValidationContext
        {
            private readonly IDeviceControllerAdapter deviceController;
            private readonly string modelName;
            private readonly DeviceSettingsValues values;

            public ValidationContext(
                IDeviceControllerAdapter deviceController, string modelName, DeviceSettingsValues values)
            {
                this.deviceController = deviceController;
                this.modelName = modelName;
                this.values = values;
            }

            public IDeviceControllerAdapter GetDeviceController()
            {
                return this.deviceController;
            }

            public string GetModelName()
            {
                return this.modelName;
            }

            public DeviceSettingsValues GetValues()
            {
                return this.values;
            }
        }

        #endregion
    }
}
