namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FIERY_OPTION_INFORMATION_ENTRY
{
    private string nameField;
    private string absolute_nameField;

    public string name
    {
        get
        {
            return this.nameField;
        }
        set
        {
            this.nameField = value;
        }
    }

    public string absolute_name
    {
        get
        {
            return this.absolute_nameField;
        }
        set
        {
            this.absolute_nameField = value;
        }
    }
}
