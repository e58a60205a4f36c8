/*
 * Parses Conf/SnmpOid.xml into a flat dictionary that maps each element name under the first
 * snmp-oid element to its oid attribute. Nested elements are walked depth-first.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Common
{
	internal class SnmpOidLoader : ConfigFileHandler
	{
		private const string SNMP_OID_ATTRIB_OID = "oid";

		public SnmpOidLoader()
		{
			configFileName = Path.Combine("Conf", "SnmpOid.xml");
		}

		public new Dictionary<string, string> EnsureLoaded()
		{
			Dictionary<string, string> result = null;
			// InitializeFrom has an empty body, so configDocument must already be loaded through
			// the base EnsureLoaded.
			if (configDocument == null)
			{
				InitializeFrom(this);
			}
			// If the file has no snmp-oid element, the result is null rather than an empty
			// dictionary.
			if (configDocument.GetElementsByTagName("snmp-oid").Item(0) is XmlNode node)
			{
				result = new Dictionary<string, string>();
				result = NextLevelCheck(node, result);
			}
			return result;
		}

		private Dictionary<string, string> NextLevelCheck(XmlNode node, Dictionary<string, string> dictionary)
		{
			XmlNodeList list = node.ChildNodes;
			if (list != null)
			{
				foreach (XmlNode item in list)
				{
					if (item.NodeType != XmlNodeType.Comment)
					{
						string name = item.Name;
						// Every non-comment child needs an oid attribute. A name repeated at any
						// depth makes Dictionary.Add throw ArgumentException.
						string oid = item.Attributes["oid"].Value;
						dictionary.Add(name, oid);
						if (item.HasChildNodes)
						{
							dictionary = NextLevelCheck(item, dictionary);
						}
					}
				}
			}
			return dictionary;
		}
	}
}
