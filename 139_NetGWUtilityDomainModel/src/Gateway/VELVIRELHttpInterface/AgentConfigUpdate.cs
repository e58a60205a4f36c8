namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// One agent and the parts of its configuration that changed.
    /// </summary>
    public class AgentConfigUpdate
    {
        public UpdateListEntry UpdateList { get; set; }

        public AgentConfigUpdateEntry Agent { get; set; }
    }
}
