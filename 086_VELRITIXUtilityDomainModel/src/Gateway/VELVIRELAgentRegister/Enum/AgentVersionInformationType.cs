/*
 * Kinds of version information, numbered implicitly from AGENT 0; GW_UPDATER is 10 and the names
 * after it continue 11 to 15, so member order fixes every value.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum AgentVersionInformationType
    {
        AGENT,
        AGENT_HW,
        COMMUNICATION_ENGINE,
        DEVICE_MANAGEMENT,
        HOST_MANAGEMENT,
        RELAY_SERVER,
        GW_BOOT_LOADER,
        GW_LINUX_KERNEL,
        GW_LINUX_APT,
        GW_JAVA_VM,
        GW_UPDATER,
        // Members the callers use.
        AgentVersion,
        OSArchitecture,
        OSVersion,
        VELVIRELRevision,
        VELVIRELVersion
    }
}
