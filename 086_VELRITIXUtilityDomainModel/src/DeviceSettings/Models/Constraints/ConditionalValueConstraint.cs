/*
 * Conditional rule for one property value, read with Newtonsoft.Json: each of the four members is
 * an untyped object whose shape is decided by ArraysJsonConverter during deserialization.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;
using Newtonsoft.Json;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class ConditionalValueConstraint
    {
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object For { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Visible { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Selected { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Hidden { get; set; }
    }
}
