/*
 * Holds one device setting's supported values, an optional string-keyed matrix of value arrays,
 * and its constraints; it can combine two descriptions of the same setting and turn the result
 * into a UI entity. Merge builds a new instance from this one and a target of the same type,
 * uniting the value lists and merging constraints. ConvertToUI maps each supported value through
 * the property's converter, attaches any per-value constraint found under the raw value, and picks
 * a UIPropertyInfo overload by whether constraints and a matrix exist. ConvertToUI can replace
 * SupportedParameters, so later calls see the replaced list.
 */
namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    using System.Collections.Generic;
    using System.Linq;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

    /// <summary>
    /// Describe the setting of the device common part.
    /// </summary>
    public class DeviceCommonSettingInfo : DeviceSettingInfo
    {
        /// <summary>
        /// Static, so one value is shared by every instance; the IsDevicePropertiesPage property
        /// reads and writes it, while ConvertToUI uses its own parameter of the same name instead.
        /// </summary>
        public static bool isDevicePropertiesPage = false;
        /// <summary>
        /// Backing field for property <see cref="SupportedParameters"/>.
        /// </summary>
        private IReadOnlyList<string> supportedParameters;

        /// <summary>
        /// Backing field for property <see cref="SupportedParametersMatrix"/>.
        /// </summary>
        private Dictionary<string, string[]> supportedParametersMatrix;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCommonSettingInfo"/> class.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="requiresRestart">Defines that setting required device restart.</param>
        /// <param name="supportedParameters">The supported device parameter list.</param>
        /// <param name="readOnly">Defines that this value can't be changeble.</param>
        /// <param name="supportedParametersMatrix">Contains the supported parameter matrix base on Color Mode setting.</param>
        public DeviceCommonSettingInfo(CommonPropertyInfo propertyInfo, bool requiresRestart, IReadOnlyList<string> supportedParameters, bool readOnly = false, Dictionary<string, string[]> supportedParametersMatrix = null)
            : base(propertyInfo, requiresRestart, readOnly, null)
        {
            this.SupportedParameters = supportedParameters;
            this.SupportedParametersMatrix = supportedParametersMatrix;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCommonSettingInfo"/> class.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="requiresRestart">Defines that setting required device restart.</param>
        /// <param name="supportedParameters">The supported device parameter list.</param>
        /// <param name="constraints">The supported device constraints.</param>
        /// <param name="readOnly">Defines that this value can't be changeble.</param>
        /// <param name="supportedParametersMatrix">Contains the supported parameter matrix base on Color Mode setting.</param>
        public DeviceCommonSettingInfo(CommonPropertyInfo propertyInfo, bool requiresRestart, IReadOnlyList<string> supportedParameters, DevicePropertyConstraints constraints, bool readOnly = false, Dictionary<string, string[]> supportedParametersMatrix = null)
            : base(propertyInfo, requiresRestart, readOnly, constraints)
        {
            this.SupportedParameters = supportedParameters;
            this.SupportedParametersMatrix = supportedParametersMatrix;
        }

        /// <summary>
        /// Gets or sets the port number to change if it mandatory (Usage, RefusedList, VectorList).
        /// </summary>
        public IReadOnlyList<string> SupportedParameters
        {
            get { return this.supportedParameters; }
            private set { this.supportedParameters = value; }
        }

        /// <summary>
        /// Gets or sets the supported values for Matrix Converter.
        /// </summary>
        public Dictionary<string, string[]> SupportedParametersMatrix
        {
            get { return this.supportedParametersMatrix; }
            private set { this.supportedParametersMatrix = value; }
        }

        /// <inheritdoc />
        /// <exception cref="PropertyModelException">Throws exceptions when models is not match.</exception>
        public override DeviceSettingInfo Merge(DeviceSettingInfo target)
        {
            DeviceCommonSettingInfo correspondingElement = target as DeviceCommonSettingInfo;
            CommonPropertyInfo newCommon = (CommonPropertyInfo)this.PropertyInfo.Merge(correspondingElement.PropertyInfo);

            bool newIsRequiredRestart = this.RequiresRestart | correspondingElement.RequiresRestart;
            // The result is read-only only when both sides are read-only; restart, above, is
            // required when either side requires it.
            bool newReadOnly = this.ReadOnly & correspondingElement.ReadOnly;
            // The first non-null list wins when only one side has a list; the block below replaces
            // it when both sides have one.
            IReadOnlyList<string> newSupportedParameters = this.SupportedParameters ?? correspondingElement.SupportedParameters;
            // Same rule for the matrix: the non-null side is taken as is, and both null gives
            // null.
            Dictionary<string, string[]> newSupportedParametersMatrix = this.SupportedParametersMatrix ?? correspondingElement.SupportedParametersMatrix;

            // In case Both SupportedParameters are not NULL whe merge them into one
            if (this.SupportedParameters != null && correspondingElement.SupportedParameters != null)
            {
                // Ordered union without duplicates, keeping this instance's order first: ["A","B"]
                // with ["B","C"] gives ["A","B","C"].
                newSupportedParameters = this.SupportedParameters.Concat(correspondingElement.SupportedParameters).Distinct().ToList().AsReadOnly();
            }
            
            // In case Both SupportedParametersMatrix are not NULL whe merge them into one
            if (this.SupportedParametersMatrix != null && correspondingElement.SupportedParametersMatrix != null)
            {
                // On a shared key, this instance's array wins and the target's is dropped: {X:[a]}
                // with {X:[b], Y:[c]} gives {X:[a], Y:[c]}. The filter on keys also keeps
                // ToDictionary from meeting a duplicate key.
                newSupportedParametersMatrix = this.SupportedParametersMatrix.Concat(correspondingElement.SupportedParametersMatrix.Where(c => !this.SupportedParametersMatrix.ContainsKey(c.Key))).ToDictionary(c => c.Key, c => c.Value);
            }

            DevicePropertyConstraints ownConstraints = this.Constraints as DevicePropertyConstraints;
            DevicePropertyConstraints targetConstraints = correspondingElement.Constraints as DevicePropertyConstraints;
            // With no constraints of its own this instance takes the target's as they are, which
            // may be null; otherwise it delegates to DevicePropertyConstraints.Merge.
            DevicePropertyConstraints mergedConstraints = ownConstraints == null ? targetConstraints : ownConstraints.Merge(targetConstraints);

            return new DeviceCommonSettingInfo(newCommon, newIsRequiredRestart, newSupportedParameters, mergedConstraints, newReadOnly, newSupportedParametersMatrix);
        }

        /// <inheritdoc/>
        public override IUISettingEntity ConvertToUI(int? uiOrderNumber = null, bool? isDevicePropertiesPage = false, DeviceSettingsDeviceInfo deviceInfo = null)
        {
            // Used below to look up per-value constraints by the raw parameter string.
            var devicePropertyConstraints = this.Constraints as DevicePropertyConstraints;
            List<UIValueConstraintInfo> uiParameters = null;
            Dictionary<string, List<UIValueConstraintInfo>> uiMatrixParameters = null;
            // The flat list is built only when the property says it holds a values list and there
            // is a list to show; otherwise uiParameters stays null.
            if (((CommonPropertyInfo)this.PropertyInfo).SPContainsValuesList && this.SupportedParameters != null)
            {
                uiParameters = new List<UIValueConstraintInfo>();
                var multiSelectConverter =  this.PropertyInfo.Converter as MultiSelectConverter;
                if (multiSelectConverter != null && isDevicePropertiesPage.GetValueOrDefault())
                {
                    // Replaces the stored list, not just a local copy, so the customized list
                    // stays on this instance after the call. It happens only for a multi-select
                    // converter when the caller passes true.
                    this.SupportedParameters = multiSelectConverter.CustomSupportedParameter(this.SupportedParameters, deviceInfo);
                }

                foreach (var parameter in this.SupportedParameters)
                {
                    var customUIParameter = parameter;
                    bool customFaxSpecialCase = false;
                    var mapConverter = this.PropertyInfo.Converter as Converters.MapConverter;
                    if (mapConverter != null)
                    {
                        // For these two property ids and these exact values, the value is mapped
                        // with ApiToUi instead of UiToCustomUi, and the flag makes the mapped text
                        // become the stored value as well as the label.
                        if (this.PropertyInfo.Id == 5087 && customUIParameter.Equals("Fax memory RX box")) /* Received memory box added 6.0 */
                        {
                            customUIParameter = mapConverter.ApiToUi(parameter, 0);
                            customFaxSpecialCase = true;
                        }
                        else if (this.PropertyInfo.Id == 6131 && customUIParameter.Equals("Printer Output")) /* Single Job Treatment added for Sherlock in 7.0 */
                        {
                            customUIParameter = mapConverter.ApiToUi(parameter, 0);
                            customFaxSpecialCase = true;
                        }
                        else
                        {
                            // Every other value keeps its raw text as the value and gets
                            // UiToCustomUi's result only as its display text.
                            customUIParameter = mapConverter.UiToCustomUi(parameter);
                        }
                    }

                    DeviceValueConstraints valueConstraints;
                    // The lookup uses the raw parameter, not the converted text, so constraint
                    // keys must match device values.
                    if (devicePropertyConstraints != null && devicePropertyConstraints.Values != null && devicePropertyConstraints.Values.TryGetValue(parameter, out valueConstraints))
                    {
                        uiParameters.Add(new UIValueConstraintInfo(parameter, valueConstraints.Visible, valueConstraints.Selected, customUIParameter, valueConstraints.Hidden));
                    }
                    else
                    {
                        if (customFaxSpecialCase)
                        {
                            // With no per-value constraint and the special case set, the converted
                            // text replaces the raw value.
                            uiParameters.Add(new UIValueConstraintInfo(customUIParameter, visible: null, selected: null, ui: customUIParameter, hiddenValue: null));
                        }
                        else
                        {
                            // With no converter, customUIParameter is still the raw value, so
                            // value and display text are equal.
                            uiParameters.Add(new UIValueConstraintInfo(parameter, visible: null, selected: null, ui: customUIParameter, hiddenValue: null));
                        }
                    }
                }
            }

            if (this.SupportedParametersMatrix != null)
            {
                uiMatrixParameters = new Dictionary<string, List<UIValueConstraintInfo>>();
                foreach (var matchPair in this.SupportedParametersMatrix)
                {
                    // Keys whose array is null are skipped, so they are absent from the UI matrix
                    // rather than mapped to an empty list.
                    if (matchPair.Value != null)
                    {
                        List<UIValueConstraintInfo> paramData = new List<UIValueConstraintInfo>();
                        foreach (var parameter in matchPair.Value)
                        {
                            string customUIParameter = parameter;

                            var mapConverter = this.PropertyInfo.Converter as Converters.MapConverter;
                            if (mapConverter != null)
                            {
                                // Matrix values get only UiToCustomUi; the ApiToUi special cases
                                // above do not apply here.
                                customUIParameter = mapConverter.UiToCustomUi(parameter);
                            }

                            DeviceValueConstraints valueConstraints;
                            if (devicePropertyConstraints != null && devicePropertyConstraints.Values != null && devicePropertyConstraints.Values.TryGetValue(parameter, out valueConstraints))
                            {
                                paramData.Add(new UIValueConstraintInfo(parameter, valueConstraints.Visible, valueConstraints.Selected, customUIParameter, valueConstraints.Hidden));
                            }
                            else
                            {
                                paramData.Add(new UIValueConstraintInfo(parameter, visible: null, selected: null, ui: customUIParameter, hiddenValue: null));
                            }
                        }

                        // Add throws on a duplicate key, but the source is a dictionary, so keys
                        // are already unique.
                        uiMatrixParameters.Add(matchPair.Key, paramData);
                    }
                }
            }

            if (this.Constraints == null)
            {
                // Without constraints, a read-only setting is sent as disabled (false) and
                // anything else as null, leaving the flag unset.
                return new UIPropertyInfo(uiParameters, uiMatrixParameters, this.ReadOnly ? false : (bool?)null, uiOrderNumber, this.ReadOnly ? false : (bool?)null);
            }

            // Only "uint" gets defaults for missing limits; other types keep null. For Type "uint"
            // with Min null, Max 100 and Step null, the result is min 0, max 100, step 1.
            var isUint = this.Constraints.Type == "uint";
            var min = this.Constraints.Min ?? (isUint ? 0 : null);
            var max = this.Constraints.Max ?? (isUint ? int.MaxValue : null);
            var step = this.Constraints.Step ?? (isUint ? 1d : null);
            // The matrix-aware overload is used only when a matrix was built; otherwise the matrix
            // is not passed at all.
            if (uiMatrixParameters != null)
            {
                // Enabled and NotEmptyWhen are forced to false for read-only settings and
                // otherwise come from the device constraints.
                return new UIPropertyInfo(uiParameters, uiMatrixParameters, this.Constraints.Type, min, max, step, this.Constraints.MaxLength, this.Constraints.MinLength, this.Constraints.NotEmpty, this.ReadOnly ? false : devicePropertyConstraints.Enabled, ((CommonPropertyInfo)this.PropertyInfo).UnitType, this.Constraints.NumberOfDigits, uiOrderNumber, this.ReadOnly ? false : devicePropertyConstraints.NotEmptyWhen, devicePropertyConstraints.RequiredWhen, devicePropertyConstraints.InvalidCombination, devicePropertyConstraints.CharSet);
            }

            // Same values as the matrix branch, without the matrix argument.
            return new UIPropertyInfo(uiParameters, this.Constraints.Type, min, max, step, this.Constraints.MaxLength, this.Constraints.MinLength, this.Constraints.NotEmpty, this.ReadOnly ? false : devicePropertyConstraints.Enabled, ((CommonPropertyInfo)this.PropertyInfo).UnitType, this.Constraints.NumberOfDigits, uiOrderNumber, this.ReadOnly ? false : devicePropertyConstraints.NotEmptyWhen, devicePropertyConstraints.RequiredWhen, devicePropertyConstraints.InvalidCombination, devicePropertyConstraints.CharSet);
        }

        /// <summary>
        /// Gets or sets Is Device Properties Page
        /// </summary>
        public bool IsDevicePropertiesPage
        {
            // Reading or writing this through any instance affects all instances, since it uses
            // the static field.
            get => isDevicePropertiesPage;
            set => isDevicePropertiesPage = value;
        }
    }
}
