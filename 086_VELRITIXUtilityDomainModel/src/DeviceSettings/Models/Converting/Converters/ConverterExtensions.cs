/*
 * Appends a text element at the end of a name path under a base element, reusing the first
 * existing element of each intermediate name or creating it, and returns the new leaf.
 */
using System.Xml.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting.Converters
{
    internal static class ConverterExtensions
    {
        public static XElement AddStringValue(this XElement baseNode, IReadOnlyList<string> path, string value)
        {
            if (baseNode is null) throw new ArgumentNullException(nameof(baseNode));
            if (path is null) throw new ArgumentNullException(nameof(path));
            if (path.Count == 0) throw new ArgumentOutOfRangeException(nameof(path), $"path should have at least 1 part");

            XElement currentNode = baseNode;

            for (int i = 0; i < path.Count - 1; i++)
            {
                // Every name takes the base element's namespace, whatever namespace the nodes
                // between them have.
                XName name = baseNode.Name.Namespace + path[i];
                XElement? node = currentNode.Element(name);
                if (node is null)
                    currentNode.Add(node = new XElement(name));

                currentNode = node;
            }

            // The leaf is always added, never reused, so two calls with path ["a","b"] give one a
            // holding two b elements.
            XElement newNode = new XElement(baseNode.Name.Namespace + path[path.Count - 1], value);
            currentNode.Add(newNode);
            return newNode;
        }
    }
}
