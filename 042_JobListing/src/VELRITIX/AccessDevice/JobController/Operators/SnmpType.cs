using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace VELRITIX.AccessDevice.JobController.Operators
{
    /// <summary>
    /// The SNMP value types the job operator writes, as the BER tags SnmpValue.Type holds.
    /// </summary>
    internal static class SnmpType
    {
        public const int Octet = SnmpValue.OCTET_STRING;

        public const int Number = SnmpValue.INTEGER;
    }
}
