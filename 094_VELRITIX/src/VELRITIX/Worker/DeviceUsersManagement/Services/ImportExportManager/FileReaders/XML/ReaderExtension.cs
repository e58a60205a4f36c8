/*
 * Reads an optional boolean attribute from an XmlReader and returns the default, true unless
 * another is given, when the attribute is missing or empty. Any other text goes to bool.Parse,
 * which throws on anything but true or false.
 */
using System.Xml;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML
{
    static internal class ReaderExtension
    {
        internal static bool GetOptionalBoolAtribute(this XmlReader reader, string attributeName, bool defaultValue = true)
        {
            string value = reader.GetAttribute(attributeName);
            if (!string.IsNullOrEmpty(value)) return bool.Parse(value);
            return defaultValue;
        }

    }
}
