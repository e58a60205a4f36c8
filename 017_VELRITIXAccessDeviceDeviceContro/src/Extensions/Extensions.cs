/*
 * Adds an XmlNode helper that returns the direct children whose Name equals the given string, kept
 * in document order.
 */
using System.Collections.Generic;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Extensions;

public static class Extensions
{
    public static List<XmlNode> SelectNodesList(this XmlNode nodeList, string childNodeName)
    {
        List<XmlNode> list = new List<XmlNode>();
        for (int i = 0; i < nodeList.ChildNodes.Count; i++)
        {
            // The match is case-sensitive on the qualified name, prefix included, and
            // grandchildren are never checked.
            if (nodeList.ChildNodes[i].Name == childNodeName) list.Add(nodeList.ChildNodes[i]);
        }

        return list;
    }
}
