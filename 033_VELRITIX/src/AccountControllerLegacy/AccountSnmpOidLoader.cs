/*
 * Builds a flat dictionary from an XML file of names and SNMP OIDs. The constructor points the
 * inherited handler at Conf/AccountSnmpOids.xml. Once the base has loaded the document, LoadOidMap
 * walks the elements under the /account-snmp-oid root and descends into nested elements. Each
 * element name is stored with its oid attribute.
 */
using System.Xml;
using System.Collections.Generic;
using global:: VELRITIX.AccessDevice.AccountController.ModelHandling;

namespace AccountControllerLegacy
{
	/// <summary>
	/// Loads the name-to-OID map from Conf/AccountSnmpOids.xml.
	/// </summary>
	internal class AccountSnmpOidLoader : BaseHandler
	{
		private const string OID_ATTRIBUTE = "oid";

		public AccountSnmpOidLoader() : base()
		{
			HANDLER_FILENAME = System.IO.Path.Combine("Conf", "AccountSnmpOids.xml");
		}

		public Dictionary<string, string> LoadOidMap()
		{
			Dictionary<string, string> oidDictionary = null;
			//type chacking
			if (document == null)
			{
				ThrowNotInitedException(this);
			}
			
			XmlNode rootNode = document.SelectSingleNode("/account-snmp-oid");
			
			// A missing root element gives null, not an empty dictionary.
			if (rootNode != null)
			{
				oidDictionary = new Dictionary<string, string>();
				oidDictionary = ReadMssage(rootNode, oidDictionary);
			}
			
			return oidDictionary;
		}

		private Dictionary<string, string> ReadMssage(XmlNode node, Dictionary<string, string> oidDictionary)
		{
			XmlNodeList childNodes = node.ChildNodes;
			string nodeKey;
			string nodeValue;
			if (childNodes != null)
			{
				foreach (XmlNode childNode in childNodes)
				{
					if (childNode.NodeType != XmlNodeType.Comment)
					{
						nodeKey = childNode.Name;
						nodeValue = childNode.Attributes["oid"].Value;
						
						// Names from every depth share one key space, so a repeated element name
						// anywhere in the tree makes Add throw.
						oidDictionary.Add(nodeKey, nodeValue);
						
						if (childNode.HasChildNodes)
						{
							oidDictionary = ReadMssage(childNode, oidDictionary);
						}
					}
				}
			}
			return oidDictionary;
		}
	}
}
