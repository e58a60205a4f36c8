/*
 * Loads Conf/UserSnmpOid.xml and flattens the elements under the user-snmp-oid root into a map
 * from element name to its oid attribute, walking nested elements depth first.
 */
using System.Xml;

namespace VELRITIX.AccessDevice.UserController.ModelHandling
{
    internal class UserMibHandler : BaseHandler
    {
        private const String OID = "oid";

        public UserMibHandler()
        {
            HANDLER_FILENAME = Path.Combine("Conf", "UserSnmpOid.xml");
        }

        public Dictionary<string, string>? GetOids()
        {
            Dictionary<string, string>? result = null;

            if (document == null) this.ThrowNotInitedException(this);

            var xmlNode = document.SelectSingleNode("/user-snmp-oid");


            // The result is null, not an empty dictionary, when the root element is absent.
            if (xmlNode != null)
            {
                result = new Dictionary<string, string>();
                result = GetOids(xmlNode, result);
            }

            return result;
        }


        /// <summary>
        /// For example, a root holding &lt;a oid="1"&gt;&lt;b oid="2"/&gt;&lt;/a&gt; yields {a: 1,
        /// b: 2}. A repeated element name anywhere in the tree makes Add throw ArgumentException,
        /// and an element with no oid attribute throws NullReferenceException.
        /// </summary>
        private Dictionary<string, string> GetOids(XmlNode node, Dictionary<string, string> result)
        {
            var childs = node.ChildNodes;

            if (childs != null)
                foreach (XmlNode child in childs)
                    if (child.NodeType != XmlNodeType.Comment)
                    {
                        var key = child.Name;
                        var val = child.Attributes[OID].Value;
                        result.Add(key, val);
                        if (child.HasChildNodes)
                            result = GetOids(child, result);
                    }

            return result;
        }
    }
}
