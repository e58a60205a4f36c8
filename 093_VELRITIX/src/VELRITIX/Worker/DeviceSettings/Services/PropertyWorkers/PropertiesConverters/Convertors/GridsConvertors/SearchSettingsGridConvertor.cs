/*
 * Converts device search settings to grid rows and back. GetGridValues makes one row per
 * SearchSetting, with its five text fields under the five ids in searchSettingsProperties.
 * SetGridValues rebuilds the settings from rows. A column missing from a row is filled from the
 * device setting at the same position in DevicePropValues, so rows and device values are matched
 * by index, not by any key.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors
{
    public class SearchSettingsGridConvertor
    {
        /// <summary>
        /// Column ids in field order: display name, search attribute, return attribute, optional
        /// display name, optional attribute. Both methods rely on this order.
        /// </summary>
        private readonly List<int> searchSettingsProperties = new List<int>
        {
            10442,
            10443,
            10444,
            10445,
            10446
        };

        public Dictionary<int, DeviceCommonSettingInfo> Properties { set; get; }

        /// <summary>
        /// Current device settings; SetGridValues reads them as a List&lt;SearchSetting&gt; with at
        /// least as many entries as there are rows.
        /// </summary>
        public object DevicePropValues { set; get; }

        public object GetGridValues(object value)
        {
            // value must be a List<SearchSetting>. Any other type makes the as-cast null, and
            // ToArray then throws.
            SearchSetting[] propValueArr = (value as List<SearchSetting>).ToArray();

            List<DeviceSettingsValues> resultGridValue =
                    new List<DeviceSettingsValues>();

            foreach (SearchSetting prop in propValueArr)
            {
                DeviceSettingsValues item = new DeviceSettingsValues()
                {
                    {
                        searchSettingsProperties[0], prop.DisplayName
                    },
                    {
                        searchSettingsProperties[1], prop.SearchLdapAttribute
                    },
                    {
                        searchSettingsProperties[2], prop.ReturnLdapAttribute
                    },
                    {
                        searchSettingsProperties[3], prop.OptionalDisplayName
                    },
                    {
                        searchSettingsProperties[4], prop.OptionalLdapAttribute
                    }
                };
                resultGridValue.Add(item);
            }
            return resultGridValue;
        }

        /// <summary>
        /// Returns a SearchSetting array, not a list, with one entry per row and in row order.
        /// </summary>
        public object SetGridValues(object value)
        {
            List<DeviceSettingsValues> resultGridValue = (List<DeviceSettingsValues>)value;
            List<SearchSetting> searchSettings = new List<SearchSetting>();

            for (int i = 0; i < resultGridValue.Count; i++)
            {
                SearchSetting searchSetting = new SearchSetting();
                // The fallback setting is the device value at the same row index, so row i only
                // ever inherits from device entry i.
                SearchSetting currSearchSetting = (DevicePropValues as List<SearchSetting>)[i];

                // Each field prefers the row's column and keeps the device's current value when
                // the column is absent. For example, a row holding only 10442 = "Name" changes the
                // display name and keeps the other four fields.
                searchSetting.DisplayName = resultGridValue[i].ContainsKey(searchSettingsProperties[0])
                    ? (string)resultGridValue[i][searchSettingsProperties[0]]
                    : currSearchSetting.DisplayName;

                searchSetting.SearchLdapAttribute = resultGridValue[i].ContainsKey(searchSettingsProperties[1])
                    ? (string)resultGridValue[i][searchSettingsProperties[1]]
                    : currSearchSetting.SearchLdapAttribute;

                searchSetting.ReturnLdapAttribute = resultGridValue[i].ContainsKey(searchSettingsProperties[2])
                    ? (string)resultGridValue[i][searchSettingsProperties[2]]
                    : currSearchSetting.ReturnLdapAttribute;

                searchSetting.OptionalDisplayName = resultGridValue[i].ContainsKey(searchSettingsProperties[3])
                    ? (string)resultGridValue[i][searchSettingsProperties[3]]
                    : currSearchSetting.OptionalDisplayName;

                searchSetting.OptionalLdapAttribute = resultGridValue[i].ContainsKey(searchSettingsProperties[4])
                    ? (string)resultGridValue[i][searchSettingsProperties[4]]
                    : currSearchSetting.OptionalLdapAttribute;

                searchSettings.Add(searchSetting);
            }
            return searchSettings.ToArray();
        }
    }
}
