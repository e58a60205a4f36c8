namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Key names of map operators as read from the supported-parameter lists.
    /// </summary>
    public static class KeyStringHelper
    {
        /// <summary>The name without surrounding blanks; null for a missing or blank name.</summary>
        public static string Convert(string key)
        {
            return string.IsNullOrWhiteSpace(key) ? null : key.Trim();
        }
    }
}
