using Newtonsoft.Json;

namespace OBROVIK.Utility.Communication.Helpers
{
    /// <summary>
    /// JSON conversion of the objects services exchange.
    /// </summary>
    public static class JsonHelpers
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Include,
            DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind
        };

        /// <summary>
        /// Reads an object from its JSON text; null or empty text gives the default value.
        /// </summary>
        public static T CreateFromJsonString<T>(this string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return default;
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        /// <summary>
        /// Writes an object as JSON text.
        /// </summary>
        public static string Serialize<T>(this T value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }
    }
}
