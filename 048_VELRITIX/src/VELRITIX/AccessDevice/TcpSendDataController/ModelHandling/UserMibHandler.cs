/*
 * Builds a flat map from element names to their oid attribute values by walking, depth first,
 * every non-comment element under the first snmp-oid element of Conf/SnmpOid.xml.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace VELRITIX.AccessDevice.TcpSendDataController.ModelHandling
{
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
            if (document == null)
            {
                ThrowNotInitedException(this);
            }
            // With no snmp-oid element, node is null and the method returns null, not an empty
            // dictionary.
            XmlNode node = document.GetElementsByTagName("snmp-oid").Item(0);

            if (node != null)
            {
                result = new Dictionary<string, string>();
                result = GetOids(node, result);
            }

            return result;
        }

        /// <summary>
        /// For &lt;snmp-oid&gt;&lt;a oid="1.2"&gt;&lt;b oid="1.2.3"/&gt;&lt;/a&gt;&lt;/snmp-oid&gt;
        /// the result is a→1.2, then b→1.2.3; names carry no parent prefix.
        /// </summary>
        private Dictionary<string, string> GetOids(XmlNode node, Dictionary<string, string> result)
        {
   
            XmlNodeList childList = node.ChildNodes;

            if (childList != null)
            {
                foreach (XmlNode childNode in childList)
                {
                    // Skip the read comments in xml files
                    if ((childNode.NodeType != XmlNodeType.Comment))
                    {
                        string key = childNode.Name;
                        string value = childNode.Attributes[OID].Value;
                        // Element names must be unique across the whole tree, since Add throws
                        // ArgumentException on a repeated key; each element also needs an oid
                        // attribute.
                        result.Add(key, value);
                        if (childNode.HasChildNodes)
                        {
                            result = GetOids(childNode, result);
                        }
                    }
                }
            }

            
            return result;
        }
    }
}
