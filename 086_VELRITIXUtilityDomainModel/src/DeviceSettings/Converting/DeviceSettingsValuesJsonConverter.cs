/*
 * Converts DeviceSettingsValues to and from a JSON object whose property names are integer setting
 * keys. Reading loads the object and recursively fills a new DeviceSettingsValues: primitives go
 * through Add, arrays of objects become a List<DeviceSettingsValues>, other arrays go through
 * AddStringArray, and nested objects become nested instances. Writing walks the entries and
 * mirrors those shapes back, recursing into nested settings.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Converting
{
    internal class DeviceSettingsValuesJsonConverter : Newtonsoft.Json.JsonConverter<DeviceSettingsValues>
    {
        private readonly Lazy<ILogger<DeviceSettingsValuesJsonConverter>> _logger = IoC.Instance().GetLazy<ILogger<DeviceSettingsValuesJsonConverter>>();

        public DeviceSettingsValuesJsonConverter()
        {

        }

        public override DeviceSettingsValues? ReadJson(JsonReader reader, Type objectType, DeviceSettingsValues? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Any token other than an object start, including a JSON null, is logged and yields
            // null instead of throwing.
            if (reader.TokenType != JsonToken.StartObject)
            {
                _logger.Value.LogError("DeviceSettingsValues is not object or null");
                return null;
            }

            var json = JObject.Load(reader);
            var result = new DeviceSettingsValues();
            ReadDeviceSettingsValues(json, result);
            return result;
        }

        private void ReadDeviceSettingsValues(JObject json, DeviceSettingsValues result)
        {
            foreach (var property in json)
            {
                // Keys must be integer text. int.Parse throws FormatException on a key such as
                // "abc", which aborts the whole read.
                var key = int.Parse(property.Key);
                if (property.Value is JValue value)
                {
                    // A JSON null arrives here as a JValue whose Value is null, so null is passed
                    // on rather than any text.
                    result.Add(value.Value?.ToString(), key, false);
                }
                else if (property.Value is JArray arr)
                {
                    // Only the first element decides the shape: [{"1":"x"}] becomes a list of
                    // nested settings, while an empty array or ["a","b"] goes to AddStringArray.
                    // If a later element is not an object, the JObject cast below throws.
                    if (arr.Count > 0 && arr[0] is JObject)
                    {
                        var list = new List<DeviceSettingsValues>();
                        // The list is stored under the key before it is filled, and the nested
                        // settings are added to that same list instance.
                        result[key] = list;
                        foreach (var item in arr)
                        {
                            var setting = new DeviceSettingsValues();
                            list.Add(setting);
                            ReadDeviceSettingsValues((JObject)item, setting);
                        }
                    }
                    else
                    {
                        result.AddStringArray(arr, key);
                    }
                }
                else if (property.Value is JObject jo)
                {
                    var setting = new DeviceSettingsValues();
                    result[key] = setting;
                    ReadDeviceSettingsValues(jo, setting);
                }
            }
        }

        /// <summary>
        /// Writes one property per entry, named by the key's text. For example, key 9 holding
        /// nested settings {1:"x"} becomes "9":{"1":"x"}. Nested settings and lists of settings
        /// recurse back into this method, so the output has the same shape ReadJson accepts.
        /// </summary>
        public override void WriteJson(JsonWriter writer, DeviceSettingsValues? value, JsonSerializer serializer)
        {
            writer.WriteStartObject();
            foreach(var setting in value!)
            {
                writer.WritePropertyName(setting.Key.ToString());
                if (setting.Value is DeviceSettingsValues inner)
                {
                    WriteJson(writer, inner!, serializer);
                }
                else if (setting.Value is List<string> strList)
                {
                    writer.WriteStartArray();
                    foreach (var item in strList)
                    {
                        writer.WriteValue(item);
                    }
                    writer.WriteEndArray();
                }
                else if (setting.Value is List<DeviceSettingsValues> settingsList)
                {
                    writer.WriteStartArray();
                    foreach (var item in settingsList)
                    {
                        WriteJson(writer, item, serializer);                        
                    }
                    writer.WriteEndArray();
                }
                else
                {
                    // Any other value is handed to WriteValue as a single primitive, so it must be
                    // a type JsonWriter can write directly.
                    writer.WriteValue(setting.Value);
                }
            }
            writer.WriteEndObject();
        }
    }

}
