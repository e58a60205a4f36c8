/*
 * Holds the loaded property map: property infos by id, top-level entries, entries by id for
 * properties with grid columns, and ids of localizable properties.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Models
{
    internal class PropertyMapData
    {
        public Dictionary<int, PropertyInfo> Properties;
        public List<PropertyMapEntry> TopLevelEntries;
        public Dictionary<int, PropertyMapEntry> AllPropertiesWithGridColumns;
        public int[] LocalizableProperties;
    }
}
