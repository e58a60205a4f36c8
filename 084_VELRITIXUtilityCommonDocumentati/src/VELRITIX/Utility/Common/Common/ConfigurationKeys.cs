/*
 * Holds the configuration key name used to look up the SNMP trap settings.
 */
namespace VELRITIX.Utility.Common.Common;

    public class ConfigurationKeys
    {
        public const string SnmpTrapSettings = "snmpTrapSettings";
    }
