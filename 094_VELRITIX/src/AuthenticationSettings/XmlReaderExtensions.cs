using System.Xml;

namespace AuthenticationSettings;

internal static class XmlReaderExtensions
    {
        /// <summary>
        /// Gets the boolean attribute value.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        internal static bool ReadBoolAttribute(this XmlReader reader, string attributeName, bool defaultValue = true)
        {
            var attributeValue = reader.GetAttribute(attributeName);
            // A missing or empty attribute yields the default, which is true unless the caller
            // passes one. Text other than true/false throws FormatException.
            if(!string.IsNullOrEmpty(attributeValue)) {
                    return bool.Parse(attributeValue);
            }
            
            return defaultValue;
        }
    }
