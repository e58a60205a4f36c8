namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Schema element; no caller reads or writes a member of it, so none is declared here.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class STRUCT_FAX_VALUE_INFO_ENTRY
    {
    }
}
