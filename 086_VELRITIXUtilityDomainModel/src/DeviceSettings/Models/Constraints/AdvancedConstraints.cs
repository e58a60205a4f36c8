/*
 * Holds the validation rules for one settings item as read from JSON: a type name, numeric and
 * length bounds, a step, a digit count, dependency and combination rules, and a not-empty flag.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;
using Newtonsoft.Json;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class AdvancedConstraints
    {
        /// <summary>
        /// Type of the item to validate. Such as String, Integer
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Each rule is typed as object and is read and written through ArraysJsonConverter, so
        /// that converter, not this class, decides what JSON shape a rule may take.
        /// </summary>
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Min { get; set; }
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Max { get; set; }
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Step { get; set; }
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object MaxLength { get; set; }
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object MinLength { get; set; }
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object NumberOfDigits { get; set; }
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object RequiredWhen { get; set; }
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object InvalidCombination { get; set; }

        /// <summary>
        /// Indicates is empty value allowed
        /// </summary>
        public bool NotEmpty { get; set; }
    }
}
