namespace OBROVIK.Utility.Common.Security.Logger
{
    /// <summary>
    /// Writes sensitive values (IP addresses, host and user names) in protected form for logs and
    /// exported reports.
    /// </summary>
    public static class SensitiveValuesProtection
    {
        public static string GetProtectedValue(string value)
        {
            return LogProtector.Protect(value);
        }
    }
}
