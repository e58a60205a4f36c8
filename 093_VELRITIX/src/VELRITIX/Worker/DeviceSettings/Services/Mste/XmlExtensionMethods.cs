using System.Xml;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.Mste
{
    /// <summary>
    /// Conversions between the LINQ and the DOM forms of XML.
    /// </summary>
    internal static class XmlExtensionMethods
    {
        /// <summary>
        /// The element as the root of a new XmlDocument; null for null.
        /// </summary>
        public static XmlElement ToXmlElement(this XElement element)
        {
            if (element == null)
            {
                return null;
            }

            var document = new XmlDocument();
            using (XmlReader reader = element.CreateReader())
            {
                document.Load(reader);
            }

            return document.DocumentElement;
        }
    }
}
