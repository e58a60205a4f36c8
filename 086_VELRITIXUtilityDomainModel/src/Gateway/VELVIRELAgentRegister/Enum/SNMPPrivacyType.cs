/*
 * SNMP privacy ciphers: AES 0, the default, and DES 1.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum SNMPPrivacyType
    {
        AES,
        DES
    }
}
