using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Converting
{
    internal class DeviceSettingsValuesJsonConverter : JsonConverter<DeviceSettingsValues>
    {
        private readonly Lazy<ILogger<DeviceSettingsValuesJsonConverter>> _lazyLog = IoC.Instance().GetLazy<ILogger<DeviceSettingsValuesJsonConverter>>();
        private ILogger<DeviceSettingsValuesJsonConverter> _log { get => _lazyLog.Value; }

        public override DeviceSettingsValues? ReadJson(JsonReader reader, Type objectType, DeviceSettingsValues? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Anything but an object, including a JSON null, gives null instead of throwing.
            if (reader.TokenType != JsonToken.StartObject)
            {
                _log.LogError("DeviceSettingsValues is not object or null");
                return null;
            }

            JObject obj = JObject.Load(reader);
            DeviceSettingsValues values = new ();

            ForeachObjectValue(obj, values);

            return values;
        }

        private void ForeachObjectValue(JObject obj, DeviceSettingsValues values)
        {
            foreach (var valueKey in obj)
            {
                // Property names must be integer strings; any other name makes int.Parse throw and
                // aborts the whole read.
                int key = int.Parse(valueKey.Key);
                JValue? value = valueKey.Value as JValue;
                if (value is not null)
                {
                    // A JSON null is stored as a null string; numbers and booleans are stored as
                    // their ToString text.
                    values.Add(value.Value?.ToString(), key);
                    continue;
                }

                JArray? values_list = valueKey.Value as JArray;
                if (values_list is not null)
                {
                    // Only the first element decides the array kind, so an array of objects
                    // holding a non-object element fails in the cast below.
                    if (values_list.Count > 0 && values_list[0] is JObject)
                    {
                        List<DeviceSettingsValues> array = new ();
                        values[key] = array;

                        foreach (JObject obj_value in values_list)
                        {
                            DeviceSettingsValues value_item = new ();
                            array.Add(value_item);
                            ForeachObjectValue(obj_value, value_item);
                        }

                        continue;
                    }
                    
                    // Empty arrays land here and are read back as string arrays.
                    values.AddStringArray(values_list, key);
                    continue;
                }

                JObject? child_obj = valueKey.Value as JObject;
                if (child_obj is not null)
                {
                    DeviceSettingsValues child = new DeviceSettingsValues();
                    values[key] = child;
                    ForeachObjectValue(child_obj, child);
                }
            }            
        }

        public override void WriteJson(JsonWriter writer, DeviceSettingsValues value, JsonSerializer serializer)
        {
            writer.WriteStartObject();
            // Keys are written back as their ToString text, so they round-trip through int.Parse
            // on read.
            foreach (var item in value)
            {
                writer.WritePropertyName(item.Key.ToString());

                DeviceSettingsValues? subvalue = item.Value as DeviceSettingsValues;
                if (subvalue is not null)
                {
                    // Nested values recurse into this same method, writing the child object in
                    // place after its property name.
                    WriteJson(writer, subvalue, serializer);
                    continue;
                }

                List<string>? string_values = item.Value as List<string>;
                if (string_values is not null)
                {
                    writer.WriteStartArray();
                    foreach (var string_subvalue in string_values)
                        writer.WriteValue(string_subvalue);
                    writer.WriteEndArray();

                    continue;
                }

                List<DeviceSettingsValues>? array = item.Value as List<DeviceSettingsValues>;
                if (array is not null)
                {
                    writer.WriteStartArray();
                    foreach (var array_subvalue in array)
                        WriteJson(writer, array_subvalue, serializer);
                    writer.WriteEndArray();

                    continue;
                }

                // Strings and any other leaf go through WriteValue as they are; reading them back
                // yields strings.
                writer.WriteValue(item.Value);
            }

            writer.WriteEndObject();
        }
    }
}
