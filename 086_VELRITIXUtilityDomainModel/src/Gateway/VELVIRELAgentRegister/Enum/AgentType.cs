/*
 * Kinds of agent, numbered implicitly from DEVICE_AGENT 0 to MFP 6.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum AgentType
    {
        DEVICE_AGENT,
        MASTER_AGENT,
        PC_AGENT,
        MOBILE_AGENT,
        EXTERNAL_SERVICE,
        // Members the callers use.
        Gateway,
        MFP
    }
}
