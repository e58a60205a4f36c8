namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    /// <summary>
    /// The members are numbered implicitly from 0; WIRED is the default.
    /// </summary>
    public enum NetworkInterfaceType
    {
        WIRED,
        WIRELESS,
        OPTION_WIRED,
        OPTION_WIRELESS,
        OPTION_WIFI,
        /// <summary>Same value as WIRED; the name the gateway callers use.</summary>
        Wire = WIRED,
        /// <summary>Same value as WIRELESS; the name the gateway callers use.</summary>
        Wireless = WIRELESS
    }
}
