using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Setting values keyed by setting id. A value is a string, a list of strings, nested values or a\nlist of nested values (grid rows); in JSON it is an object keyed by the numeric id.
    /// </summary>
    [JsonConverter(typeof(DeviceSettingsValuesJsonConverter))]
    public class DeviceSettingsValues : Dictionary<int, object>
    {
        /// <summary>
        /// Stores a single text value for a setting. With <paramref name="replace"/> an existing
        /// value is overwritten; otherwise adding an id twice throws, as Dictionary.Add does.
        /// </summary>
        public void Add(string value, int propertyId, bool replace = false)
        {
            if (replace)
            {
                this[propertyId] = value;
            }
            else
            {
                base.Add(propertyId, value);
            }
        }

        /// <summary>
        /// Stores a JSON array of scalars as a list of strings; JSON nulls stay null.
        /// </summary>
        public void AddStringArray(JArray array, int propertyId)
        {
            this[propertyId] = array
                .Select(token => token.Type == JTokenType.Null ? null : token.ToString())
                .ToList();
        }

        /// <summary>
        /// Walks the values: a text value goes to <paramref name="onValue"/>, a list of texts goes
        /// there joined by commas, a list of nested values (grid rows) goes to
        /// <paramref name="onGrid"/> when one is given, and a single nested value is walked the
        /// same way.
        /// </summary>
        public void ForEachValue(Action<int, string> onValue, Action<DeviceSettingsGridId, List<DeviceSettingsValues>> onGrid)
        {
            foreach (var pair in this)
            {
                switch (pair.Value)
                {
                    case List<DeviceSettingsValues> rows:
                        onGrid?.Invoke((DeviceSettingsGridId)pair.Key, rows);
                        break;
                    case DeviceSettingsValues nested:
                        nested.ForEachValue(onValue, onGrid);
                        break;
                    case List<string> texts:
                        onValue?.Invoke(pair.Key, string.Join(",", texts));
                        break;
                    default:
                        onValue?.Invoke(pair.Key, pair.Value?.ToString());
                        break;
                }
            }
        }
    }
}
