namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Kind of agent that registers with the remote maintenance server (members the callers use).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum AGENT_TYPE
    {
        Tool,
        DMONX,
    }
}
