/*
 * Appends a value element at the end of a relative element path, creating any missing intermediate
 * elements and reusing the first existing child of each name. For path [a, b, c] it finds or
 * creates a and b, then always adds a new c, so two calls give two c elements under one b.
 */
using OBROVIK.Utility.Common;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELRITIX.Utility.DomainModel.Extensions
{
    internal static class XmlExtensions
    {
        public static XElement AddElementByPath(this XElement baseNode, IReadOnlyList<string> path, string value)
        {
            if (baseNode == null)
            {
                throw new ArgumentNullException(nameof(baseNode));
            }

            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            if (path.Count == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(path), "path should have at least 1 part");
            }

            var lastbaseElement = baseNode;
            for (var i = 0; i < path.Count - 1; i++)
            {
                // Every segment takes the base node's namespace, not the namespace of its parent
                // element.
                var pathname = baseNode.Name.Namespace + path[i];
                var nextBaseElement = lastbaseElement.Element(pathname);

                if (nextBaseElement == null)
                {
                    lastbaseElement.Add(nextBaseElement = new XElement(pathname));
                }
                lastbaseElement = nextBaseElement;
            }

            var currentElement = new XElement(baseNode.Name.Namespace + path[path.Count - 1], value);
            lastbaseElement.Add(currentElement);
            return currentElement;
        }
    }
}
