namespace OBROVIK.Utility.Common.License
{
    /// <summary>
    /// Tells licence keys (digits, optionally grouped with dashes) from product IDs (16 upper-case
    /// letters and digits, at least one letter).
    /// </summary>
    public static class LicenseUtils
    {
        public static bool IsLiceseKey(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            var compact = value.Trim().Replace("-", string.Empty);

            return compact.Length > 0 && compact.All(char.IsAsciiDigit);
        }

        public static bool IsProductId(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            var trimmed = value.Trim();

            return trimmed.Length == 16 && trimmed.All(c => char.IsAsciiDigit(c) || char.IsAsciiLetterUpper(c)) && trimmed.Any(char.IsAsciiLetter);
        }
    }
}
