/*
 * Reads SNMP names and their OIDs from Conf/SnmpOid.xml into a flat dictionary; Init must load the
 * file before GetOids is called, as ModelHandler does.
 */
using System.Xml;

namespace VELRITIX.AccessDevice.HyPASController.ModelHandling;

/// <summary>
///     Defines UserMibHandler class.
///     This one handle parsing SNMP oids from file
/// </summary>
internal class UserMibHandler : BaseHandler
{
    private const string OID = "oid";

    public UserMibHandler()
    {
        HANDLER_FILENAME = Path.Combine("Conf", "SnmpOid.xml");
    }

    public Dictionary<string, string> GetOids()
    {
        Dictionary<string, string> result = null;
        if (document is null) ThrowNotInitedException(this);
        // Only the first snmp-oid element is read, and if there is none the result is null rather
        // than empty.
        var subTree = document.GetElementsByTagName("snmp-oid").Item(0);
        if (subTree is not null)
        {
            result = new Dictionary<string, string>();
            result = GetOids(subTree, result);
        }

        return result;
    }

    /// <summary>
    /// Walks depth-first, parent before children, keyed by element name alone, so nested and
    /// top-level entries share one key space and a repeated name makes Add throw ArgumentException.
    /// </summary>
    private Dictionary<string, string> GetOids(XmlNode node, Dictionary<string, string> result)
    {
        var childNodes = node.ChildNodes;
        if (childNodes is not null)
            foreach (XmlNode currentNode in childNodes)
                if (currentNode.NodeType != XmlNodeType.Comment)
                {
                    var name = currentNode.Name;
                    var oid = currentNode.Attributes[OID].Value;

                    result.Add(name, oid);
                    if (currentNode.HasChildNodes) result = GetOids(currentNode, result);
                }

        return result;
    }
}
