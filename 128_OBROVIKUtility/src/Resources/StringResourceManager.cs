using System;
using System.Globalization;
using System.Reflection;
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
            : this(new ResourceManager(BaseName, typeof(StringResourceManager).Assembly))
        {
        }

        public StringResourceManager(ResourceManager resourceManager)
        {
            _resourceManager = resourceManager ?? throw new ArgumentNullException(nameof(resourceManager));
        }

        public string GetString(StringKey key)
        {
            return GetString(key, CultureInfo.CurrentUICulture);
        }

        public string GetString(StringKey key, CultureInfo culture)
        {
            string name = key.ToString();

            try
            {
                return _resourceManager.GetString(name, culture ?? CultureInfo.CurrentUICulture) ?? name;
            }
            catch (MissingManifestResourceException)
            {
                return name;
            }
        }
    }
}
