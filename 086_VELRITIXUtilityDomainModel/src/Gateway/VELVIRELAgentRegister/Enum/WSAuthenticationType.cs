/*
 * Web service login kinds, four distinct values 0 to 3, no aliases.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum WSAuthenticationType
    {
        LOCAL_AUTHENTICATION,
        DEVICE_AUTHENTICATION,
        // Members the callers use.
        Local,
        Remote
    }
}
