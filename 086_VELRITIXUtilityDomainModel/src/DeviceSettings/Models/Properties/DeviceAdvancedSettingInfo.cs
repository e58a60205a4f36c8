namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    using System.Collections.Generic;
    using System.Linq;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

    /// <summary>
    /// Describes the setting of device advanced property.
    /// </summary>
    public class DeviceAdvancedSettingInfo : DeviceSettingInfo
    {
        /// <summary>
        /// Backing field for property <see cref="SupportedParameters"/>.
        /// </summary>
        private IReadOnlyList<string> supportedParameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceAdvancedSettingInfo"/> class.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="supportedParameters">The supported parameters.</param>
        /// <param name="isRestartRequered">Defines if restart required.</param>
        /// <param name="constraints">Supported device advanced constraints.</param>
        public DeviceAdvancedSettingInfo(CommonPropertyInfo propertyInfo, IReadOnlyList<string> supportedParameters, bool isRestartRequered, DeviceAdvancedConstraints constraints = null)
             : base(propertyInfo, isRestartRequered, false, constraints)
        {
            this.SupportedParameters = supportedParameters;
        }

        /// <summary>
        /// Gets or sets the port number to change if it mandatory (Usage, RefusedList, VectorList).
        /// </summary>
        public IReadOnlyList<string> SupportedParameters
        {
            get { return this.supportedParameters; }
            private set { this.supportedParameters = value; }
        }

        /// <inheritdoc />
        /// <exception cref="PropertyModelException">Throws exceptions when models is not match.</exception>
        public override DeviceSettingInfo Merge(DeviceSettingInfo target)
        {
            // Merge expects the target to be the same subtype; any other subtype makes this cast
            // null and the next line dereferences it.
            DeviceAdvancedSettingInfo correspondingElement = target as DeviceAdvancedSettingInfo;
            CommonPropertyInfo newCommon = (CommonPropertyInfo)this.PropertyInfo.Merge(correspondingElement.PropertyInfo);

            // Restart is needed if either source needs it, so the merged setting never hides a
            // restart.
            bool newIsRequiredRestart = this.RequiresRestart | correspondingElement.RequiresRestart;
            // When only one side has a parameter list, that list is taken as is; when neither has
            // one the result stays null.
            IReadOnlyList<string> newSupportedParameters = this.SupportedParameters ?? correspondingElement.SupportedParameters;

            // In case Both SupportedParameters are not NULL whe merge them into one
            if (this.SupportedParameters != null && correspondingElement.SupportedParameters != null)
            {
                // Keeps this side's order first, then adds values only the target has; duplicates
                // are dropped, so merging A,B with B,C gives A,B,C.
                newSupportedParameters = this.SupportedParameters.Concat(correspondingElement.SupportedParameters).Distinct().ToList().AsReadOnly();
            }

            // Only this instance's constraints are kept; the target's constraints do not take part
            // in the merge.
            return new DeviceAdvancedSettingInfo(newCommon, newSupportedParameters, newIsRequiredRestart, this.Constraints);
        }

        /// <inheritdoc/>
        public override IUISettingEntity ConvertToUI(int? uiOrderNumber = null, bool? isDevicePropertiesPage = false, DeviceSettingsDeviceInfo deviceInfo = null)
        {
            IReadOnlyList<UIValueConstraintInfo> uiAdvancedParameters = null;
            // A parameter list takes priority: when present, constraints are not sent to the
            // screen at all.
            if (this.SupportedParameters != null)
            {
                uiAdvancedParameters = this.SupportedParameters.Select(c => new UIValueConstraintInfo(c, visible: null, selected: null, ui: null, hiddenValue: null)).ToList();
                return new UIAdvancedInfo(uiAdvancedParameters);
            }

            var constraints = this.Constraints;
            if (constraints != null)
            {
                var isUint = constraints.Type == "uint";
                // An unsigned type with no bounds gets the range 0 to int.MaxValue and step 1;
                // other types leave missing limits null.
                var min = constraints.Min ?? (isUint ? 0 : null);
                var max = constraints.Max ?? (isUint ? int.MaxValue : null);
                var step = constraints.Step ?? (isUint ? 1d : null);
                return new UIAdvancedInfo(uiAdvancedParameters, constraints.Type, min, max, step, constraints.MaxLength, constraints.MinLength, constraints.NotEmpty, constraints.NumberOfDigits, constraints.RequiredWhen, constraints.InvalidCombination);
            }

            // Neither parameters nor constraints: an empty advanced entry.
            return new UIAdvancedInfo();
        }
    }
}
