/*
 * Property constraints as read from JSON, with member names matching DevicePropertyConstraints:
 * Values maps each value key to an array of ConditionalValueConstraint rules, and the condition
 * members are untyped objects shaped by ArraysJsonConverter.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class PropertyConstraints : AdvancedConstraints
    {
        public Dictionary<string, ConditionalValueConstraint[]> Values { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Enabled { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object NotEmptyWhen { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object RequiredWhen { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object InvalidCombination { get; set; }

        public string CharSet { get; set; }
    }
}
