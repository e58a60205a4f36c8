namespace OBROVIK.Utility.Common.License
{
    /// <summary>
    /// Tells licence keys (digits, optionally grouped with dashes) from product IDs (letters and
    /// digits, at least one letter).
    /// </summary>
    public static class LicenseUtils
    {
        public static bool IsLiceseKey(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            var compact = value.Trim().Replace("-", string.Empty);

            return compact.Length > 0 && compact.All(char.IsAsciiDigit);
        }

        public static bool IsProductId(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            var trimmed = value.Trim();

            return trimmed.All(char.IsAsciiLetterOrDigit) && trimmed.Any(char.IsAsciiLetter);
        }
    }
}
