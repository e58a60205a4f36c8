using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SNMP value types as the integer type codes of SnmpValue.Type.
    /// </summary>
    public static class SnmpType
    {
        public const int OctetString = SnmpValue.OCTET_STRING;
    }
}
