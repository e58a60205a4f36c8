/*
 * Describes one device setting: its property metadata, whether changing it needs a restart,
 * whether it is read-only and its optional constraints. From these it derives which kind of
 * restart a change needs. Concrete subclasses decide how two descriptions of the same setting
 * combine and how a setting becomes a UI entity.
 */
namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Abstract;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

    using Newtonsoft.Json;

    public abstract class DeviceSettingInfo : IMergeDeviceSettings<DeviceSettingInfo>
    {
        #region Constructors and Destructors

        public DeviceSettingInfo(PropertyInfo propertyInfo, bool requiresRestart, bool readOnly = false, DeviceAdvancedConstraints constraints = null)
        {
            this.PropertyInfo = propertyInfo;
            this.RequiresRestart = requiresRestart;
            this.ReadOnly = readOnly;
            this.Constraints = constraints;
        }

        #endregion

        #region Public Properties

        public PropertyInfo PropertyInfo { get; private set; }

        /// <summary>
        /// Unlike the other properties, constraints can be replaced after construction; null is
        /// allowed and is the constructor default.
        /// </summary>
        public DeviceAdvancedConstraints Constraints { get; set; }

        public bool RequiresRestart { get; private set; }

        public bool ReadOnly { get; private set; }

        #endregion

        #region Properties
        /// <summary>
        /// A setting that needs no restart yields NONE; otherwise SYSTEM-category settings need a
        /// device restart and every other category a network restart. For example, RequiresRestart
        /// true with a non-SYSTEM ApiCategory gives NETWORK.
        /// </summary>
        public DeviceSettingsRestartMode RestartMode
        {
            get
            {
                if (!RequiresRestart)
                {
                    return DeviceSettingsRestartMode.NONE;
                }

                if (this.PropertyInfo.ApiCategory == DeviceSettingsCategory.SYSTEM)
                {
                    return DeviceSettingsRestartMode.DEVICE;
                }

                return DeviceSettingsRestartMode.NETWORK;
            }
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Combines this description with another for the same setting;
        /// DeviceSettingsDeviceInfo.Merge calls it when both sides list the same property id.
        /// </summary>
        public abstract DeviceSettingInfo Merge(DeviceSettingInfo target);

        public abstract IUISettingEntity ConvertToUI(int? uiOrderNumber = null, bool? isDevicePropertiesPage = false, DeviceSettingsDeviceInfo deviceInfo = null);

        #endregion
    }
}
