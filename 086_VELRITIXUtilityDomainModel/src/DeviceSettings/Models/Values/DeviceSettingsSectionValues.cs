using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Screen descriptions (constraints) of the settings of one UI section, keyed by setting id.
    /// </summary>
    [JsonConverter(typeof(DeviceSettingsSectionValuesJsonConverter))]
    public class DeviceSettingsSectionValues : Dictionary<int, IUISettingEntity>
    {
    }

    /// <summary>
    /// Reads a section's screen descriptions as the supported settings are read (each entry's
    /// concrete type told by its properties, <see cref="SupportedSettingsJsonConverter"/>); a
    /// section is written as it is.
    /// </summary>
    internal class DeviceSettingsSectionValuesJsonConverter : JsonConverter<DeviceSettingsSectionValues>
    {
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, DeviceSettingsSectionValues value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override DeviceSettingsSectionValues ReadJson(JsonReader reader, Type objectType, DeviceSettingsSectionValues existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var settings = serializer.Deserialize<SupportedSettingsModel>(reader);
            if (settings == null)
            {
                return null;
            }

            var result = new DeviceSettingsSectionValues();
            foreach (var setting in settings)
            {
                result.Add(setting.Key, setting.Value);
            }
            return result;
        }
    }
}
