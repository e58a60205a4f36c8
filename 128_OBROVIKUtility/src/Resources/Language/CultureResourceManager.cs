using System;
using System.Globalization;

namespace OBROVIK.Utility.Resources.Language
{
    /// <summary>
    /// An IResourceManager bound to one culture: GetString(key) answers in that culture instead of
    /// the current UI culture.
    /// </summary>
    public class CultureResourceManager : IResourceManager
    {
        private readonly IResourceManager _inner;
        private readonly CultureInfo _culture;

        public CultureResourceManager(IResourceManager inner, CultureInfo culture)
        {
            _inner = inner ?? throw new ArgumentNullException(nameof(inner));
            _culture = culture ?? throw new ArgumentNullException(nameof(culture));
        }

        public string GetString(StringKey key)
        {
            return _inner.GetString(key, _culture);
        }

        public string GetString(StringKey key, CultureInfo culture)
        {
            return _inner.GetString(key, culture ?? _culture);
        }
    }
}
