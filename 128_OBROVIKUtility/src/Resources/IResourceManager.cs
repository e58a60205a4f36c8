using System.Globalization;

namespace OBROVIK.Utility.Resources
{
    /// <summary>
    /// Localized texts of the platform, looked up by key.
    /// </summary>
    public interface IResourceManager
    {
        /// <summary>
        /// The text for the current UI culture.
        /// </summary>
        string GetString(StringKey key);

        string GetString(StringKey key, CultureInfo culture);
    }
}
