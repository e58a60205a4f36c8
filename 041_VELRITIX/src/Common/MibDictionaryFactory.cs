/*
 * Lazily creates one shared instance that loads the SNMP OID map on first use. OidMap then returns
 * that same dictionary to every caller.
 */
using System.Collections.Generic;

namespace Common
{
	internal sealed class MibDictionaryFactory
	{
		private static MibDictionaryFactory _instance;

		private Dictionary<string, string> _snmpOidDictionary;

		private MibDictionaryFactory()
		{
			Update();
		}

		public static MibDictionaryFactory GetInstance()
		{
			if (_instance == null)
			{
				_instance = new MibDictionaryFactory();
			}
			return _instance;
		}

		private void Update()
		{
			// The base EnsureLoaded must run first to read the XML file. The loader's own
			// EnsureLoaded only parses the already loaded document.
			SnmpOidLoader snmpOidLoader = new SnmpOidLoader();
			((ConfigFileHandler)snmpOidLoader).EnsureLoaded();
			_snmpOidDictionary = snmpOidLoader.EnsureLoaded();
		}

		public Dictionary<string, string> OidMap()
		{
			return _snmpOidDictionary;
		}
	}
}
