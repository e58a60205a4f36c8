namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    /// <summary>
    /// ETH_NO_LINK is 0, so an unset mode reads as no link. The other members are in ascending
    /// speed order.
    /// </summary>
    public enum EtherModeType
    {
        ETH_NO_LINK,

        ETH_10BASE_HALF,

        ETH_10BASE_FULL,

        ETH_100BASE_HALF,

        ETH_100BASE_FULL,

        ETH_1000BASE,

        ETH_10GBASE,

        ETH_40GBASE,

        ETH_100GBASE,

        /// <summary>Link mode left to auto-negotiation; a value of its own.</summary>
        Automatic,

        /// <summary>Same value as ETH_100BASE_FULL (100BASE-TX runs full duplex).</summary>
        Mode100BASETX = ETH_100BASE_FULL,

        /// <summary>Same value as ETH_1000BASE.</summary>
        Mode1000BASET = ETH_1000BASE
    }
}
