namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class EMULATION_INFORMATION_ENTRY
{
    private string nameField;
    private int emulation_numberField;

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

    public int emulation_number
    {
        get
        {
            return this.emulation_numberField;
        }
        set
        {
            this.emulation_numberField = value;
        }
    }
}
