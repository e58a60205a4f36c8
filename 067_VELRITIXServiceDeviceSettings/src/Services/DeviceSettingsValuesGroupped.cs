/*
 * Groups a device's setting values into localized display entries, nested by category key and then
 * by localized section name. Group walks each UI category and its sections, and for every section
 * scans all plain values and grid rows, keeping those whose mapped property belongs to that
 * section. AddPropertyAndValue localizes labels, and also values for properties flagged as
 * localizable, and merges repeated ids into one comma-joined entry. The GetKey overloads and
 * GetValueKey build the localization keys.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using System.Linq;
using OBROVIK.Utility.Ioc;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;

namespace VELRITIX.Service.DeviceSettings.Services
{

    internal class DeviceSettingsValuesGroupped
    {
        /// <summary>
        /// Resolved from the container on the first Group call and reused after that.
        /// </summary>
        private readonly Lazy<IPropertyMapManager> propertyMap = IoC.Instance().GetLazy<IPropertyMapManager>();
        internal Dictionary<string, Dictionary<string, List<DeviceSettingsLocalizedPropertyValue>>> Group(DeviceSettingsValues values, Func<string, string> localizer)
        {
            // Both lookups are fetched once per call and shared by every section pass. The values
            // themselves are scanned again for each section.
            var localizablePropertiesIds = this.propertyMap.Value.GetAllLocalizableProperties();
            var properties = this.propertyMap.Value.GetAllPropertiesWithAdvanced();

            var result = new Dictionary<string, Dictionary<string, List<DeviceSettingsLocalizedPropertyValue>>>();

            var categories = DeviceSettingsConstants.AllUICategories;
            foreach (var category in categories)
            {

                var categorySections = new Dictionary<string, List<DeviceSettingsLocalizedPropertyValue>>();

                foreach (var section in DeviceSettingsConstants.GetSections(category))
                {
                    var sectionValues = new List<DeviceSettingsLocalizedPropertyValue>();

                    values.ForEachValue(
                        delegate(int propertyId, string value)
                        {
                            PropertyMapEntry property;
                            // Values whose id has no map entry are dropped.
                            if (properties.TryGetValue(propertyId, out property) && property.UISection == section)
                                AddPropertyAndValue(localizer, propertyId, value, localizablePropertiesIds, sectionValues);
                        },
                        delegate(DeviceSettingsGridId gridId, List<DeviceSettingsValues> rows)
                        {
                            PropertyMapEntry property;
                            // A grid is filtered only by its own id's section. Its row cells are
                            // then added without a section check of their own.
                            if (!properties.TryGetValue((int) gridId, out property) || property.UISection != section) return;
                            var rowNoPrefix = localizer(GetKey((int)gridId));


                            for (var i = 0; i < rows.Count; i++)
                            {
                                // For example, if the grid label localizes to "Port", the second
                                // row gets the prefix "Port 2, ".
                                var propertyNamePrefix = $"{rowNoPrefix} {i + 1}, ";
                                rows[i].ForEachValue(
                                    (propertyId, value) =>
                                    {
                                        AddPropertyAndValue(localizer, propertyId, value, localizablePropertiesIds, sectionValues, propertyNamePrefix);
                                    },
                                    null);
                            }
                        });

                    // Empty sections and empty categories are left out, so the caller only sees
                    // populated groups.
                    if (sectionValues.Count > 0)
                        categorySections[localizer(GetKey(section))] = sectionValues;
                }

                // Unlike section keys, the category key is stored unlocalized.
                if (categorySections.Count > 0)
                    result[GetKey(category)] = categorySections;
            }

            return result;
        }

        private static string GetKey(int prop)
        {
            return $"LBL_DEVICE_SETTINGS_PROPERTY_{prop}";
        }

        private static string GetKey(DeviceSettingsUICategory category)
        {
            return "DEVICE_SETTINGS_CATEGORY_" + category;
        }
        private static string GetKey(DeviceSettingsUISection section)
        {
            var key = section.ToString();
            // For example, SYSTEM_TIME becomes LBL_WIZARD_DEV-SETTINGS-STEP_SECTION_TIME. Any
            // other section name is returned as the plain enum name.
            if (key.StartsWith("DEFAULT_") || key.StartsWith("SYSTEM_") || key.StartsWith("NETWORK_"))
            {
                var underscoreIndex = key.IndexOf("_");
                key = $"LBL_WIZARD_DEV-SETTINGS-STEP_SECTION_{key.Remove(0, underscoreIndex + 1)}";
            }
            return key;
        }

        private static void AddPropertyAndValue(
            Func<string, string> localize,
            int propertyId,
            string value,
            int[] localizablePropertiesIds,
            List<DeviceSettingsLocalizedPropertyValue> section,
            string propertyNamePrefix = null)
        {
            // Membership is a linear search over the array for each value.
            var displayValue = localizablePropertiesIds.Contains(propertyId) ? localize(GetValueKey(value)) : value;
            var propertyLabel = propertyNamePrefix + localize(GetKey(propertyId));
            // If an id repeats within a section, such as one cell id across several grid rows, the
            // values join as "a, b". The label keeps the first entry's prefix.
            var itemExist = section.Find(o => o.Id == propertyId);
            if (itemExist != null)
            {
                itemExist.Value += ", " + displayValue;
            }
            else
            {
                section.Add(new DeviceSettingsLocalizedPropertyValue
                {
                    Id = propertyId,
                    Key = propertyLabel,
                    Value = displayValue
                });
            }
        }

        private static string GetValueKey(string value)
        {
            // Blank values give an empty key instead of a prefixed one.
            if (string.IsNullOrWhiteSpace(value))
            {
                return "";
            }
            var sb = new System.Text.StringBuilder("OPT_DEVICE_SETTINGS_VALUE_");
            foreach (var c in value)
            {
                // For example, "auto-on" becomes OPT_DEVICE_SETTINGS_VALUE_AUTO_ON.
                sb.Append(char.IsLetterOrDigit(c) ? char.ToUpperInvariant(c) : '_');
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// One display row, holding the property id, its localized label and its display value.
    /// </summary>
    internal class DeviceSettingsLocalizedPropertyValue
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
