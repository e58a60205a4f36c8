/*
 * Collects what one device supports: its regular and advanced settings keyed by property id, and
 * its settings grids. The constructor builds a combined property table and derives the UI sections
 * and categories the device has, so each instance is fully indexed once created. Merge combines
 * two such descriptions into a new instance. The query methods filter properties and grids by UI
 * section, list the properties that need a restart and pick the strongest restart kind for a set
 * of changed properties.
 */
namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    using System.Collections.Generic;
    using System.Linq;

    using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Abstract;

    public class DeviceSettingsDeviceInfo : IMergeDeviceSettings<DeviceSettingsDeviceInfo>
    {
        #region Constructors and Destructors
        /// <summary>
        /// Property ids left out of the per-section lists from GetUiSectionSupportedProperties;
        /// they stay in AllProperties and in the restart checks.
        /// </summary>
        private List<int> SunshineDashboardProps = new List<int>()
        {
            30000, 10321, 10420, 10442, //dashboards props
            5400, 5401, 5402, 5403, 5404, //device info
            5425, //Light level adjustment
            6782, 6783, //Temp/Humidity props
            5500, 5501, 5503, // Graphic menu Adjusting props
            5405, 5406, 5407, 5408, // LAN properties
            6125, //Print Pool Mode
            60584, //Online mode
            60707, //HCP helper support
        };
        /// <summary>
        /// Null property or grid dictionaries become empty ones, so the derived tables below can be
        /// built without null checks.
        /// </summary>
        public DeviceSettingsDeviceInfo(
            DeviceInformation device, 
            Dictionary<int, DeviceSettingInfo> supportedProperties, 
            Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> supportedGrids,
            bool isRestartSupported,
            Dictionary<int, DeviceAdvancedSettingInfo> advancedProperties = null)
        {
            this.Device = device;

            this.IsRestartSuppported = isRestartSupported;

            this.SupportedProperties = supportedProperties ?? new Dictionary<int, DeviceSettingInfo>();
            this.SupportedGrids = supportedGrids ?? new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>();

            // Without advanced properties, AllProperties is a separate copy of the supported ones,
            // so changing it does not touch SupportedProperties.
            if (advancedProperties == null)
            {
                this.AdvancedProperties = new Dictionary<int, DeviceAdvancedSettingInfo>();
                this.AllProperties = this.SupportedProperties.ToDictionary(d => d.Key, d => d.Value);
            }
            else
            {
                // The given dictionary is kept by reference. Advanced entries are written after
                // supported ones, so an id present in both resolves to the advanced entry in
                // AllProperties.
                this.AdvancedProperties = advancedProperties;
                this.AllProperties = new Dictionary<int, DeviceSettingInfo>();
                foreach (var prop in this.SupportedProperties)
                {
                    this.AllProperties[prop.Key] = prop.Value;
                }

                foreach (var prop in this.AdvancedProperties)
                {
                    this.AllProperties[prop.Key] = prop.Value;
                }
            }

            // Each UI section maps to one category; if several properties or grids name the same
            // section with different categories, the last write wins, and grids are written after
            // properties.
            this.SupportedUISectionsMap = new Dictionary<DeviceSettingsUISection, DeviceSettingsUICategory>();

            foreach (var prop in this.AllProperties)
            {
                this.SupportedUISectionsMap[prop.Value.PropertyInfo.UISection] = prop.Value.PropertyInfo.UICategory;
            }

            foreach (var grid in this.SupportedGrids)
            {
                this.SupportedUISectionsMap[grid.Value.Common.UISection] = grid.Value.Common.UICategory;
            }

            // This is the live key view of the map, not a snapshot.
            this.SupportedUISections = this.SupportedUISectionsMap.Keys;

            // Inverts the section-to-category map into category-to-sections lists; sections A and
            // B both in category X give X -> [A, B]. The cast on the add holds because every value
            // stored here is created as a List in this loop.
            this.SupportedUICategoriesWithSections = new Dictionary<DeviceSettingsUICategory, IEnumerable<DeviceSettingsUISection>>();
            foreach (var section in this.SupportedUISectionsMap)
            {
                IEnumerable<DeviceSettingsUISection> mapping;
                if (!this.SupportedUICategoriesWithSections.TryGetValue(section.Value, out mapping))
                {
                    this.SupportedUICategoriesWithSections[section.Value] = mapping = new List<DeviceSettingsUISection>();
                }
                ((List<DeviceSettingsUISection>)mapping).Add(section.Key);
            }

            this.SupportedUICategories = this.SupportedUICategoriesWithSections.Keys;
        }

        #endregion

        #region Public Properties

        public DeviceInformation Device { get; private set; }

        public Dictionary<int, DeviceSettingInfo> SupportedProperties { get; private set; }

        public Dictionary<int, DeviceAdvancedSettingInfo> AdvancedProperties { get; private set; }

        public bool IsRestartSuppported { get; private set; }

        #endregion

        #region Properties

        public Dictionary<int, DeviceSettingInfo> AllProperties { get; private set; }

        public IEnumerable<DeviceSettingsUICategory> SupportedUICategories { get; private set; }

        public IEnumerable<DeviceSettingsUISection> SupportedUISections { get; private set; }

        public Dictionary<DeviceSettingsUICategory, IEnumerable<DeviceSettingsUISection>> SupportedUICategoriesWithSections { get; private set; }

        public Dictionary<DeviceSettingsUISection, DeviceSettingsUICategory> SupportedUISectionsMap { get; private set; }

        public Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> SupportedGrids { get; private set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns a new instance and leaves both inputs unchanged. Properties and grids present on
        /// both sides are combined with this side's Merge, and the rest are copied over. Device and
        /// AdvancedProperties come from this instance only, and restart support is true if either
        /// side has it. Because the result goes through the constructor, AllProperties and the UI
        /// section tables are rebuilt from the merged data.
        /// </summary>
        public DeviceSettingsDeviceInfo Merge(DeviceSettingsDeviceInfo mergeElement)
        {
            var newSupportedProps = new Dictionary<int, DeviceSettingInfo>(this.SupportedProperties);
            foreach (var propPair in mergeElement.SupportedProperties)
            {
                if (newSupportedProps.ContainsKey(propPair.Key))
                {
                    var prop = newSupportedProps[propPair.Key];
                    newSupportedProps[propPair.Key] = prop.Merge(propPair.Value);
                }
                else
                {
                    newSupportedProps.Add(propPair.Key, propPair.Value);
                }
            }

            var newSupportedGrids = new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>(this.SupportedGrids);
            foreach (var gridPair in mergeElement.SupportedGrids)
            {
                if (newSupportedGrids.ContainsKey(gridPair.Key))
                {
                    var grid = newSupportedGrids[gridPair.Key];
                    newSupportedGrids[gridPair.Key] = grid.Merge(gridPair.Value);
                }
                else
                {
                    newSupportedGrids.Add(gridPair.Key, gridPair.Value);
                }
            }

            // When the merged set has both the paper-size-with-cassettes grid and the media-type
            // grid, the media-type grid is dropped.
            if (newSupportedGrids.ContainsKey(DeviceSettingsGridId.InputMediaTypeGrid) && newSupportedGrids.ContainsKey(DeviceSettingsGridId.InputPaperSizeWithCassettesGrid))
            {
                newSupportedGrids.Remove(DeviceSettingsGridId.InputMediaTypeGrid);
            }

            var newIsRestartSupported = this.IsRestartSuppported || mergeElement.IsRestartSuppported;

            return new DeviceSettingsDeviceInfo(this.Device, newSupportedProps, newSupportedGrids, newIsRestartSupported, this.AdvancedProperties);
        }

        public Dictionary<int, DeviceSettingInfo> GetUiSectionSupportedProperties(DeviceSettingsUISection section)
        {
            // Searches AllProperties, so the section's advanced properties are included, minus the
            // ids in SunshineDashboardProps.
            return this.AllProperties.Where(c => section == c.Value.PropertyInfo.UISection && !SunshineDashboardProps.Contains(c.Key)).Select(d => d).ToDictionary(d => d.Key, d => d.Value);
        }

        public Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> GetUiSectionSupportedGrids(DeviceSettingsUISection section)
        {
            // Unlike the property query, grids are filtered only by section, with no id exclusion.
            var res = new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>();
            foreach (var grid in this.SupportedGrids)
            {
                if (section == grid.Value.Common.UISection)
                {
                    res.Add(grid.Key, grid.Value);
                }
            }

            return res;
        }

        /// <summary>
        /// Returns an empty list when restart is not supported. A null sections argument means
        /// every section. Advanced properties are added only when sections is given and contains
        /// ADVANCED_ADVANCED, then regardless of their own section, skipping ids already listed.
        /// Ids of restart-requiring grid properties are appended without a duplicate check.
        /// </summary>
        public IReadOnlyList<int> GetPropertiesRequiresRestart(IReadOnlyList<DeviceSettingsUISection> sections = null)
        {
            if (!this.IsRestartSuppported)
            {
                return new int[] { };
            }

            var result = this.SupportedProperties.Where(c => c.Value.RequiresRestart && (sections == null || sections.Contains(c.Value.PropertyInfo.UISection))).Select(c => c.Key).ToList();
            if (sections != null && sections.Contains(DeviceSettingsUISection.ADVANCED_ADVANCED))
            {
                foreach (var prop in this.AdvancedProperties)
                {
                    if (prop.Value.RequiresRestart && !result.Contains(prop.Key))
                    {
                        result.Add(prop.Key);
                    }
                }
            }

            foreach (var grid in this.SupportedGrids)
            {
                if (sections == null || sections.Contains(grid.Value.Common.UISection))
                {
                    foreach (var properties in grid.Value.Properties.Values)
                    {
                        if (properties.RequiresRestart)
                        {
                            result.Add(properties.PropertyInfo.Id);
                        }
                    }
                }
            }

            return result;
        }
        #endregion
        #region Restart type
        /// <summary>
        /// BR_ER (Network) or EXIT (Current app)
        /// </summary>
        public DeviceSettingsRestartMode GetRestartType(IEnumerable<int> settedProperties)
        {
            // Changed ids the device does not list are ignored. A DEVICE restart returns at once
            // because it outranks everything; otherwise any NETWORK property lifts the result from
            // NONE. For example, changes to one NETWORK and one DEVICE property give DEVICE, and
            // changes only to properties needing no restart give NONE.
            if (!this.IsRestartSuppported)
            {
                return DeviceSettingsRestartMode.NONE;
            }

            var properties = this.SupportedProperties.Where(c => settedProperties.Contains(c.Key)).Select(c => c.Value);
            var result = DeviceSettingsRestartMode.NONE;
            foreach (var prop in properties)
            {
                if (prop.RequiresRestart)
                {
                    if (prop.RestartMode == DeviceSettingsRestartMode.DEVICE)
                    {
                        // Device mode has the highest priority
                        return DeviceSettingsRestartMode.DEVICE;
                    }
                    else if (prop.RestartMode == DeviceSettingsRestartMode.NETWORK)
                    {
                        result = DeviceSettingsRestartMode.NETWORK;
                    }
                }
            }

            // Advanced properties are scanned the same way, after the supported ones, so a DEVICE
            // property in either set decides the result.
            foreach (var prop in this.AdvancedProperties.Where(c => settedProperties.Contains(c.Key)).Select(c => c.Value))
            {
                if (prop.RequiresRestart)
                {
                    if (prop.RestartMode == DeviceSettingsRestartMode.DEVICE)
                    {
                        // Device mode has the highest priority
                        return DeviceSettingsRestartMode.DEVICE;
                    }
                    else if (prop.RestartMode == DeviceSettingsRestartMode.NETWORK)
                    {
                        result = DeviceSettingsRestartMode.NETWORK;
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
