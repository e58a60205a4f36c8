namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Which version an AGENT_VERSION_ENTRY reports (members the callers use).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum AGENT_VERSION_INFORMATION_TYPE
    {
        Firmware,
        AGENT_VERSION,
    }
}
