/*
 * Scope of a discovery; LocalNetwork aliases LOCAL_NETWORK, both 0, the default.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum DiscoveryScopeType
    {
        LOCAL_NETWORK,
        BY_IP,
        BY_IP_RANGE,
        // Members the callers use.
        List,
        RangesAddresses,
        LocalNetwork = LOCAL_NETWORK
    }
}
