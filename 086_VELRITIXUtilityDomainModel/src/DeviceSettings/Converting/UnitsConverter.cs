/*
 * Holds two independent helpers. MeasurementConverter turns numeric strings between two forms,
 * dividing or multiplying by 25.4 when the unit is exactly "inch" and otherwise only parsing or
 * rounding. SupportedSettingsJsonConverter reads a JSON object keyed by integer setting ids into a
 * SupportedSettingsModel. For each entry it picks which IUISettingEntity type to deserialize from
 * the keys that entry contains, and it does not support writing.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBROVIK.Utility.Ioc;
using System;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Converting
{
    public class MeasurementConverter
    {
        private readonly Lazy<ILogger<SupportedSettingsJsonConverter>> _logger = IoC.Instance().GetLazy<ILogger<SupportedSettingsJsonConverter>>();
        /// <summary>
        /// Example: unit "inch" with "50.8" gives 50.8 / 25.4 = 2.00, rounded to two places with
        /// midpoints away from zero. Any other unit, including null, returns the parsed number
        /// unrounded. Convert.ToDecimal parses with the current culture and throws on non-numeric
        /// text.
        /// </summary>
        public decimal FromBe2Ui(string unit, string val)
        {
            if (unit !=null && unit.Equals("inch"))
            {
                return Math.Round(Convert.ToDecimal(val) / Convert.ToDecimal(25.4), 2, MidpointRounding.AwayFromZero);
            }
            
            return Convert.ToDecimal(val);
        }
        
        /// <summary>
        /// Example: unit "inch" with "2" gives 2 × 25.4 = 50.8, rounded to the whole number "51".
        /// For other units, "12.5" rounds away from zero to "13". Both branches return whole
        /// numbers as text.
        /// </summary>
        public string FromUi2Be(string unit, string val)
        {
            if (unit != null && unit.Equals("inch"))
            {
                return Math.Round(Convert.ToDecimal(val) * Convert.ToDecimal(25.4)).ToString();
            }

            return Math.Round(Convert.ToDecimal(val), MidpointRounding.AwayFromZero).ToString();
        }
    }
    public class SupportedSettingsJsonConverter : Newtonsoft.Json.JsonConverter<SupportedSettingsModel>
    {
        private readonly Lazy<ILogger<SupportedSettingsJsonConverter>> _logger = IoC.Instance().GetLazy<ILogger<SupportedSettingsJsonConverter>>();

        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, SupportedSettingsModel? value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override SupportedSettingsModel? ReadJson(JsonReader reader, Type objectType, SupportedSettingsModel? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType != JsonToken.StartObject)
            {
                _logger.Value.LogError("UISettingsEntity is not object or null");
                return null;
            }

            var json = JObject.Load(reader);
            var result = new SupportedSettingsModel();
            ReadSupportedSettingsValues(json, result);
            return result;
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins. An "enabled" key selects
        /// UiComplexPropertyInfo when "subSettings" is also present, and UIPropertyInfo otherwise.
        /// A "notEmptyWhen" or "requiredWhen" key also selects UIPropertyInfo. Only entries with
        /// none of these keys are typed by their id: UIGridInfo when the id is a defined
        /// DeviceSettingsGridId value, UIAdvancedInfo otherwise. The key lookups are
        /// case-sensitive.
        /// </summary>
        private void ReadSupportedSettingsValues(JObject json, SupportedSettingsModel result)
        {
            foreach (var property in json)
            {
                // Keys must be integer text. A value that is not a JSON object leaves inner null,
                // and the first TryGetValue call below then throws.
                var key = int.Parse(property.Key);
                var inner = (property.Value as JObject);
                IUISettingEntity se;

                if(inner!.TryGetValue("enabled",out _))
                {
                    if (inner!.TryGetValue("subSettings", out _))
                    {
                        se = inner!.ToObject<UiComplexPropertyInfo>()!;
                    }
                    else
                    { 
                        se = inner!.ToObject<UIPropertyInfo>()!;
                    }
                }
                else if(inner!.TryGetValue("notEmptyWhen", out _))
                {
                    se = inner!.ToObject<UIPropertyInfo>()!;
                }
                else if (inner!.TryGetValue("requiredWhen", out _))
                {
                    se = inner!.ToObject<UIPropertyInfo>()!;
                }
                else if (System.Enum.IsDefined(typeof(DeviceSettingsGridId), key))
                {
                    se = inner!.ToObject<UIGridInfo>()!;
                }
                else
                {
                    se = inner!.ToObject<UIAdvancedInfo>()!;
                }

                result.Add(key, se);
            }
        }
    }

}
