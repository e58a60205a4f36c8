namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    /// <summary>
    /// The order gives OFF = 0 and ON = 1. Swapping them would invert the meaning of stored
    /// numbers.
    /// </summary>
    public enum OnOffType
    {
        OFF,
        ON,
        /// <summary>Same value as OFF; the name the gateway callers use.</summary>
        Off = OFF,
        /// <summary>Same value as ON; the name the gateway callers use.</summary>
        On = ON
    }
}
