namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    using System.Collections.Generic;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

    /// <summary>
    /// Complex property information (Wifi).
    /// </summary>
    public class DeviceComplexSettingInfo : DeviceSettingInfo
    {
        /// <summary>
        /// Backing field for property <see cref="Subproperties"/>.
        /// </summary>
        private Dictionary<int, DeviceSettingInfo> subproperties;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceComplexSettingInfo"/> class.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="requiresRestart">Defines that setting required device restart.</param>
        /// <param name="subproperties">The responce value after calling the complex request.</param>
        /// <param name="readOnly">Defines that this value can't be changeble.</param>
        public DeviceComplexSettingInfo(ComplexPropertyInfo propertyInfo, bool requiresRestart, Dictionary<int, DeviceSettingInfo> subproperties, bool readOnly = false)
            : base(propertyInfo, requiresRestart, readOnly, null)
        {
            this.Subproperties = subproperties;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceComplexSettingInfo"/> class.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="requiresRestart">Defines that setting required device restart.</param>
        /// <param name="subproperties">The responce value after calling the complex request.</param>
        /// <param name="constraints">Supported device property constraints.</param>
        /// <param name="readOnly">Defines that this value can't be changeble.</param>
        public DeviceComplexSettingInfo(ComplexPropertyInfo propertyInfo, bool requiresRestart, Dictionary<int, DeviceSettingInfo> subproperties, DevicePropertyConstraints constraints, bool readOnly = false)
            : base(propertyInfo, requiresRestart, readOnly, constraints)
        {
            this.Subproperties = subproperties;
        }

        /// <summary>
        /// Gets or sets the target device subproperties.
        /// </summary>
        public Dictionary<int, DeviceSettingInfo> Subproperties
        {
            get { return this.subproperties; }
            set { this.subproperties = value; }
        }

        /// <inheritdoc/>
        public override IUISettingEntity ConvertToUI(int? uiOrderNumber = null, bool? isDevicePropertiesPage = false, DeviceSettingsDeviceInfo deviceInfo = null)
        {
            var subProperties = new SupportedSettingsModel(this.Subproperties);
            // Constraints must be set before conversion; the constructor without constraints
            // leaves them null and this line dereferences them.
            return new UiComplexPropertyInfo(this.Constraints.Type, subProperties, uiOrderNumber);
        }

        /// <inheritdoc />
        /// <exception cref="PropertyModelException">Throws exceptions when models is not match.</exception>
        public override DeviceSettingInfo Merge(DeviceSettingInfo target)
        {
            DeviceComplexSettingInfo correspondingElement = target as DeviceComplexSettingInfo;
            // As in the other settings, the target must be a complex setting or this dereference
            // fails.
            ComplexPropertyInfo newCommon = (ComplexPropertyInfo)this.PropertyInfo.Merge(correspondingElement.PropertyInfo);
            bool newIsRequiredRestart = this.RequiresRestart | correspondingElement.RequiresRestart;
            // Unlike the common setting, read-only here wins if either source is read-only.
            bool newIsReadOnly = this.ReadOnly | correspondingElement.ReadOnly;
            DevicePropertyConstraints ownConstraints = this.Constraints as DevicePropertyConstraints;
            DevicePropertyConstraints targetConstraints = correspondingElement.Constraints as DevicePropertyConstraints;
            DevicePropertyConstraints mergedConstraints = ownConstraints == null ? targetConstraints : ownConstraints.Merge(targetConstraints);
            // Subproperties are taken from this instance only; the target's subproperties are
            // dropped, and the dictionary is shared, not copied.
            return new DeviceComplexSettingInfo(newCommon, newIsRequiredRestart, this.Subproperties, mergedConstraints, newIsReadOnly);
        }
    }
}
