using OBROVIK.Utility.FeatureSupport.Models.Internal;

namespace OBROVIK.Utility.FeatureSupport
{
    /// <summary>
    /// The capabilities section of the configuration: capability name to state, both as text
    /// (e.g. "httpConnection" = "enabled").
    /// </summary>
    public class CapabilityConfiguration : Dictionary<string, string>
    {
        public CapabilityConfiguration()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        /// <summary>
        /// Keeps only entries whose name is a known capability and whose state is "enabled" or
        /// "disabled" (any case); numbers are not accepted for either.
        /// </summary>
        public IEnumerable<SysCapability> Parse()
        {
            var result = new List<SysCapability>();

            foreach (var entry in this)
            {
                if (TryParseName(entry.Key, out Capability capability) && TryParseName(entry.Value, out CapabilityState state))
                {
                    result.Add(new SysCapability { Name = capability, State = state });
                }
            }

            return result;
        }

        private static bool TryParseName<TEnum>(string text, out TEnum value) where TEnum : struct, Enum
        {
            value = default;
            if (string.IsNullOrWhiteSpace(text) || !text.Trim().All(char.IsLetter))
            {
                return false;
            }

            return Enum.TryParse(text.Trim(), true, out value) && Enum.IsDefined(typeof(TEnum), value);
        }
    }
}
