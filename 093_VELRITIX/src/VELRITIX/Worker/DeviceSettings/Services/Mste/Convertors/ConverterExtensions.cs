/*
 * Adds a value element under baseNode at the end of a chain of child elements named by path.
 * Elements along the chain are reused when present and created when absent, and every element
 * takes baseNode's XML namespace.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using VELRITIX.Worker.DeviceSettings.Services;

namespace VELRITIX.Worker.DeviceSettings.Services.Mste.Convertors
{
	internal static  class ConverterExtensions
	{ 

		public static XElement AddStringValue(this XElement baseNode, IReadOnlyList<string> path, string value)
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
			var currentNode = baseNode;
			// All parts except the last name the intermediate elements. The first child with that
			// name is reused, so a path of ["A","B","C"] walks to or creates A/B and then adds C.
			for (var i = 0; i < path.Count - 1; i++)
			{
				var next = baseNode.Name.Namespace + path[i];
				var existed = currentNode.Element(next);
				if (existed == null)
				{
					currentNode.Add(existed = new XElement(next));
				}
				currentNode = existed;
			}
			// The last element is always appended, even when a sibling with the same name already
			// exists.
			var newValue = new XElement(baseNode.Name.Namespace + path[path.Count - 1], value);
			currentNode.Add(newValue);
			return newValue;
		}
	}
}
