/*
 * Builds nested XML under a base element from a list of names. Each name but the last is reused
 * when a child with that name already exists and created otherwise, and the last name always
 * becomes a new leaf holding the value, which is returned. Every name takes the base element's
 * namespace.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace DeviceAdapters
{
    internal static class XmlElementExtensions
    {
        public static XElement AddPathElement(this XElement baseNode, IReadOnlyList<string> path, string value)
        {
            if (baseNode == null)
            {
                throw new System.ArgumentNullException("baseNode");
            }
            if (path == null)
            {
                throw new System.ArgumentNullException("path");
            }
            if (path.Count == 0)
            {
                throw new System.ArgumentOutOfRangeException("path", "path should have at least 1 part");
            }

            XElement currentNode = baseNode;

            for (var depthIdx = 0; depthIdx < path.Count - 1; depthIdx++)
            {
                // The namespace comes from baseNode, not from currentNode, so intermediate and
                // leaf elements never take a namespace from a parent below the base.
                XName currentName = baseNode.Name.Namespace + path[depthIdx];

                XElement newNode = currentNode.Element(currentName);
                if (newNode == null)
                {
                    currentNode.Add(newNode = new XElement(currentName));
                }

                currentNode = newNode;
            }

            // The leaf is never reused, so calling twice with path ["A","B"] yields one A holding
            // two B children.
            var finishNode = new XElement(baseNode.Name.Namespace + path[path.Count - 1], value);
            currentNode.Add(finishNode);

            return finishNode;
        }
    }
}
