/*
 * Turns the user SNMP OID configuration file into a flat dictionary that maps each element name to
 * the value of its oid attribute. The constructor sets the relative file path, and the base
 * class's LoadDocument must run before ReadOidMap. ReadOidMap then walks every element under the
 * root recursively.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using VELRITIX.AccessDevice.UserController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace UserControllerInternal
{
    internal class OidConfigReader : XmlConfigBase
    {
        private const string OID = "oid";

        public OidConfigReader()
        {
            this.configFileName = Path.Combine("Conf", "UserSnmpOid.xml");
        }

        public Dictionary<string, string> ReadOidMap()
        {
            Dictionary<string, string> mibDictionary = null;
            // Calling this before LoadDocument throws HandlerNotInitedException, not a null
            // reference error.
            if (this.document == null)
            {
                this.ThrowNotInitialized(this);
            }

            XmlNode usersNode = this.document.SelectSingleNode("/user-snmp-oid");
            // Without the root element the method returns null, not an empty dictionary.
            if (usersNode != null)
            {
                mibDictionary = new Dictionary<string, string>();
                mibDictionary = this.CollectOids(usersNode, mibDictionary);
            }
            return mibDictionary;
        }

        /// <summary>
        /// Works depth first and adds an element before its children. Keys are bare element names,
        /// so a name must be unique across all levels, or Add throws ArgumentException. Example:
        /// element a with oid x holding element b with oid y gives a→x and b→y.
        /// </summary>
        private Dictionary<string, string> CollectOids(XmlNode node, Dictionary<string, string> dictionary)
        {
            XmlNodeList children = node.ChildNodes;
            if (children != null)
            {
                foreach (XmlNode childNode in children)
                {
                    if (!XmlNodeType.Comment.Equals(childNode.NodeType))
                    {
                        string key = childNode.Name;
                        // Every non-comment element needs an oid attribute, and this includes
                        // elements that only group children.
                        string val = childNode.Attributes[OID].Value;
                        dictionary.Add(key, val);

                        if (childNode.HasChildNodes)
                        {
                            dictionary = this.CollectOids(childNode, dictionary);
                        }
                    }
                }
            }
            return dictionary;
        }
    }
}
