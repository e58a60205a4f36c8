namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    /// <summary>
    /// MD5 is 0 and is therefore the default.
    /// </summary>
    public enum SNMPAuthenticationType
    {
        MD5,
        SHA1,
        // Members the callers use.
        SHA
    }
}
