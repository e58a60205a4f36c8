using System;
using System.Globalization;
using System.Resources;
using OBROVIK.Utility.Resources.Enums;

namespace OBROVIK.Utility.Resources
{
    /// <summary>
    /// IResourceManager over the string table embedded under BaseName, with the usual culture
    /// fallback. A key the table does not hold, or a missing table, yields the key's name or null,
    /// as MissingResourceBehavior says.
    /// </summary>
    public class StringResourceManager : IResourceManager
    {
        public const string BaseName = "OBROVIK.Utility.Resources.Strings";

        private readonly ResourceManager _resourceManager;
        private readonly MissingResourceBehavior _missingResourceBehavior;

        public StringResourceManager()
            : this(new ResourceManager(BaseName, typeof(StringResourceManager).Assembly), MissingResourceBehavior.ReturnKeyName)
        {
        }

        public StringResourceManager(ResourceManager resourceManager, MissingResourceBehavior missingResourceBehavior)
        {
            _resourceManager = resourceManager ?? throw new ArgumentNullException(nameof(resourceManager));
            _missingResourceBehavior = missingResourceBehavior;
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

            if (text == null && _missingResourceBehavior == MissingResourceBehavior.ReturnKeyName)
            {
                return name;
            }

            return text;
        }
    }
}
