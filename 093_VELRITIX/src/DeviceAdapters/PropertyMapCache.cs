/*
 * Holds property metadata in public fields: basic infos, plus map entries kept both as a list and
 * keyed by integer id.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using System.Collections.Generic;

namespace DeviceAdapters
{
    internal class PropertyMapCache
    {
        public Dictionary<int, PropertyInfo> BasicPropertyInfos;

        public List<PropertyMapEntry> PropertyMapEntries;

        public Dictionary<int, PropertyMapEntry> PropertyMapEntryById;

        public int[] PropertyIds;
    }
}
