using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    /// <summary>
    /// A plain setting of the property map: a value of its own, possibly a column of a grid.
    /// </summary>
    public class CommonPropertyInfo : PropertyInfo
    {
        #region Constructors

        /// <summary>
        /// <paramref name="optionGroup"/> is the "sp" attribute (the property holding the supported
        /// parameters, 0 for none),
        /// <paramref name="categoryOrder"/> the most values the setting takes at once (0 for no
        /// limit given). A missing support id counts as 0.
        /// </summary>
        public CommonPropertyInfo(int settingId, int optionGroup, DeviceSettingsGridId gridId, DeviceSettingsCategory category,
            int categoryOrder, DeviceSettingsUICategory categoryType, DeviceSettingsUISection sectionType,
            ConverterInfo converterInfo, PasswordPropertyInfo password, int? supportId = null,
            DeviceSettingsUnitType unitType = DeviceSettingsUnitType.NONE)
            : base(settingId, supportId ?? 0, category, categoryType, sectionType, converterInfo)
        {
            SupportedParametersId = optionGroup;
            GridId = gridId;
            MaxMultipleValues = categoryOrder;
            PasswordPropertyInfo = password;
            UnitType = unitType;
        }
        #endregion

        #region Public

        /// <summary>
        /// The property ("sp") that holds the values the device supports for this one, 0 for none.
        /// </summary>
        public int SupportedParametersId { get; private set; }

        /// <summary>
        /// True when an "sp" property is named, so the supported values come as a list.
        /// </summary>
        public bool SPContainsValuesList => SupportedParametersId > 0;

        /// <summary>
        /// The grid the setting is a column of; Undefined outside a grid.
        /// </summary>
        public DeviceSettingsGridId GridId { get; private set; }

        public int MaxMultipleValues { get; private set; }

        /// <summary>
        /// How the setting is protected when it holds a password; null for other settings.
        /// </summary>
        public PasswordPropertyInfo PasswordPropertyInfo { get; private set; }

        public DeviceSettingsUnitType UnitType { get; private set; }
        #endregion
    }
}
