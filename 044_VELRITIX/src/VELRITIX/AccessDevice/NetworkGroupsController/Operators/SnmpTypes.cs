using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace VELRITIX.AccessDevice.NetworkGroupsController.Operators
{
    /// <summary>
    /// The SNMP value types the operators write, as the BER tags SnmpValue.Type holds.
    /// </summary>
    internal static class SnmpTypes
    {
        public const int OctetString = SnmpValue.OCTET_STRING;

        public const int Integer32 = SnmpValue.INTEGER;
    }
}
