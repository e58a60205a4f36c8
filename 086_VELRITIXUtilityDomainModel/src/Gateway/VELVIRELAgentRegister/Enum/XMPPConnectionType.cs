namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    /// <summary>
    /// This is the only member, so its value is 0.
    /// </summary>
    public enum XMPPConnectionType
    {
        NOT_CONNECT,
        // Members the callers use.
        Dynamic,
        Online
    }
}
