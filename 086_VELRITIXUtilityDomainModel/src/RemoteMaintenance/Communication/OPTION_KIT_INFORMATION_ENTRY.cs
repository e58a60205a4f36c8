namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class OPTION_KIT_INFORMATION_ENTRY
{
    private OPTION_KIT_TYPE typeField;
    private OPTION_KIT_STATUS_TYPE statusField;

    public OPTION_KIT_TYPE type
    {
        get
        {
            return this.typeField;
        }
        set
        {
            this.typeField = value;
        }
    }

    public OPTION_KIT_STATUS_TYPE status
    {
        get
        {
            return this.statusField;
        }
        set
        {
            this.statusField = value;
        }
    }
}
