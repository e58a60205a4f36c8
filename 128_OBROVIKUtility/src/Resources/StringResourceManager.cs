using System;
using System.Globalization;
using System.Resources;

namespace OBROVIK.Utility.Resources
{
    /// <summary>
    /// IResourceManager over the string table embedded under BaseName, with the usual culture
    /// fallback. A key the table does not hold, or a missing table, yields the key's name.
    /// </summary>
    public class StringResourceManager : IResourceManager
    {
        public const string BaseName = "OBROVIK.Utility.Resources.Strings";

        private readonly ResourceManager _resourceManager;

        public StringResourceManager()
        {
            _resourceManager = new ResourceManager(BaseName, typeof(StringResourceManager).Assembly);
        }

        public string GetString(StringKey key)
        {
            return GetString(key, CultureInfo.CurrentUICulture);
        }

        public string GetString(StringKey key, CultureInfo culture)
        {
            string name = key.ToString();
            string text;

            try
            {
                text = _resourceManager.GetString(name, culture ?? CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
                text = null;
            }

            return text ?? name;
        }
    }
}
