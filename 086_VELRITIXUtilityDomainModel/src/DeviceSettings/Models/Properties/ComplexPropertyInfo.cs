using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    /// <summary>
    /// A setting of the property map made of child settings.
    /// </summary>
    public class ComplexPropertyInfo : PropertyInfo
    {
        /// <summary>
        /// A missing support id counts as 0; a null child list is kept as an empty one.
        /// </summary>
        public ComplexPropertyInfo(int id, DeviceSettingsCategory apiCategory, DeviceSettingsUICategory uiCategory,
            DeviceSettingsUISection uiSection, int? supportId, ConverterInfo converter, List<PropertyMapEntry> children)
            : base(id, supportId ?? 0, apiCategory, uiCategory, uiSection, converter)
        {
            Subproperties = children ?? new List<PropertyMapEntry>();
        }

        public List<PropertyMapEntry> Subproperties { get; private set; }
    }
}
