using System;

namespace OBROVIK.Utility.Resources.Util
{
    public static class StringKeyParser
    {
        /// <summary>
        /// Finds the StringKey with the given name, ignoring case. Numbers and unknown names are
        /// refused.
        /// </summary>
        public static bool TryParse(string name, out StringKey key)
        {
            key = default;

            if (string.IsNullOrWhiteSpace(name) || char.IsDigit(name.Trim()[0]) || name.Trim()[0] == '-')
            {
                return false;
            }

            return Enum.TryParse(name.Trim(), true, out key) && Enum.IsDefined(typeof(StringKey), key);
        }
    }
}
