namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    /// <summary>
    /// The agent's own settings section of its configuration. Its content is not known here: the
    /// gateway only sends the section when it is present.
    /// </summary>
    public class AgentSetting
    {
    }
}
