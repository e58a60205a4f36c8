/*
 * Wireless LAN security modes, implicitly numbered OPEN 0 through MIX_MODE_ENTERPRISE_TKIP_AES 7,
 * so OPEN is the default.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum WirelessLANSecurityType
    {
        OPEN,
        WEP,
        MIX_MODE_TKIP_AES,
        MIX_MODE_AES,
        WPA2_AES,
        MIX_MODE_ENTERPRISE,
        WPA2_ENTERPRISE,
        MIX_MODE_ENTERPRISE_TKIP_AES
    }
}
