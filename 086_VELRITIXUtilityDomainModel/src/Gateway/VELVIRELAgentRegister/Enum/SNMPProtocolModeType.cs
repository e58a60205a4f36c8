/*
 * SNMP modes; the six names have six distinct values, 0 to 5.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum SNMPProtocolModeType
    {
        SNMPV1V2,
        SNMPV3,
        // Members the callers use.
        Snmp1_2,
        Snmp3,
        V12,
        V3
    }
}
