using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Snmp
{
    /// <summary>
    /// The SNMP value types the operators read and write, as the BER tags SnmpValue.Type holds.
    /// </summary>
    internal static class SnmpType
    {
        public const int SNMP_OCTET = SnmpValue.OCTET_STRING;

        public const int SNMP_INTEGER = SnmpValue.INTEGER;
    }
}
