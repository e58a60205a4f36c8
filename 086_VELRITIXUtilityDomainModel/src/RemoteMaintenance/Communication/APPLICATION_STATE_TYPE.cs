namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Schema enumeration; no caller names a member, so none is declared here.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum APPLICATION_STATE_TYPE
    {
    }
}
