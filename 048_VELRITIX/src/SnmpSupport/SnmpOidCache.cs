/*
 * Keeps one process-wide map from XML element name to OID text, built from Conf/SnmpOid.xml the
 * first time Instance is called. The build loads the file through the base ConfigFileHandler and
 * then parses it with SnmpOidLoader. Later calls return the same dictionary object.
 */
using System.Collections.Generic;

namespace SnmpSupport
{
    internal sealed class SnmpOidCache
    {
        /// <summary>
        /// самоссылка на данный класс
        /// </summary>
        private static SnmpOidCache _instance;

        /// <summary>
        /// Словарь Snmp-Oid
        /// </summary>
        private Dictionary<string, string> _snmpOidDictionary;

        #region конструктор

        /// <summary>
        /// Закрытый конструктор для реализации singleton-pattern
        /// </summary>
        private SnmpOidCache()
        {
            GetSnmpOids();
        }

        #endregion конструктор

        #region Methods

        public static SnmpOidCache Instance()
        {
            if (_instance == null)
            {
                // The first caller pays for reading and parsing the XML file, and any exception
                // from that load propagates out of this call.
                _instance = new SnmpOidCache();
            }
            return _instance;
        }

        #region settings from file

        /// <summary>
        /// Список Snmp-Oid
        /// </summary>
        private void GetSnmpOids()
        {
            SnmpOidLoader snmpOidHandler = new SnmpOidLoader();
            ((ConfigFileHandler)snmpOidHandler).InitializeConfig();

            // The loader's own InitializeConfig hides the base one and reads configDocument
            // without loading it, so the cast call above must run first. The result is null when
            // no snmp-oid element exists, and a repeated element name makes Dictionary.Add throw.
            _snmpOidDictionary = snmpOidHandler.InitializeConfig();
        }
        #endregion settings from file

        /// <summary>
        /// Словарь Snmp-Oid
        /// </summary>
        public Dictionary<string, string> GetOidMap()
        {
            // Returns the cached dictionary itself, so any change a caller makes is seen by every
            // later caller.
            return _snmpOidDictionary;
        }

        #endregion Methods
    }
}
