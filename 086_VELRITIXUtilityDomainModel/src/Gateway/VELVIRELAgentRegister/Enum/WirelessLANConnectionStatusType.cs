/*
 * Wireless LAN link states; NOT_CONNECTED is 0, so it is the default.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum WirelessLANConnectionStatusType
    {
        NOT_CONNECTED,
        CONNECTED,
        CONNECTING,
        DISCONNECTING,
        WPS_CONNECTING
    }
}
