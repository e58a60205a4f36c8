/*
 * Implements ILanguageLocalizer for tests, returning either one fixed string or a dictionary
 * lookup depending on which constructor was used.
 */
using OBROVIK.Utility.Common.Email.Abstract;

namespace ProjectDependencies;

internal class MockLanguageLocalizer : ILanguageLocalizer
{
    private string _localizedValue;
    private Dictionary<string, string> _dictionary;

    public MockLanguageLocalizer(string localizedValue)
    {
        _localizedValue = localizedValue;
    }

    public MockLanguageLocalizer(Dictionary<string, string> dictionary)
    {
        _dictionary = dictionary;
    }

    /// <summary>
    /// A dictionary takes precedence, and a missing key throws ArgumentException. If the string
    /// constructor was given null, every call throws.
    /// </summary>
    public string Localize(string resourceKey)
    {
        if (_dictionary != null)
        {
            if (!_dictionary.TryGetValue(resourceKey, out string value))
            {
                throw new ArgumentException($"Resource dictionary doesn't contain {resourceKey} key");
            }

            return value;
        }

        if (_localizedValue != null)
        {
            return _localizedValue;
        }

        throw new Exception("Mock language params are null");
    }
}
