using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters
{
    /// <summary>
    /// Builds device API (XML) objects from element paths.
    /// </summary>
    public static class ApiObjectsParser
    {
        /// <summary>
        /// Walks <paramref name="xPathElements"/> below <paramref name="baseElement"/>, reusing the
        /// first existing element of each name and creating missing ones, and adds a new last element
        /// holding <paramref name="value"/>. So a list written value by value gives one last element
        /// per value under shared parents. Names without a namespace take the base element's.
        /// </summary>
        public static XElement CreateNode(XElement baseElement, IReadOnlyList<string> xPathElements, string value)
        {
            if (baseElement == null || xPathElements == null || xPathElements.Count == 0)
            {
                return null;
            }

            XNamespace ns = baseElement.Name.Namespace;
            XElement parent = baseElement;

            for (int i = 0; i < xPathElements.Count - 1; i++)
            {
                XName name = ns + xPathElements[i];
                XElement child = parent.Elements(name).FirstOrDefault();
                if (child == null)
                {
                    child = new XElement(name);
                    parent.Add(child);
                }

                parent = child;
            }

            var node = new XElement(ns + xPathElements[xPathElements.Count - 1], value ?? string.Empty);
            parent.Add(node);
            return node;
        }
    }
}
