namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DEFAULT_UNIT_INFORMATION_ENTRY
{
    private DEFAULT_UNIT_TYPE typeField;
    private string serial_numberField;

    public DEFAULT_UNIT_TYPE type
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

    public string serial_number
    {
        get
        {
            return this.serial_numberField;
        }
        set
        {
            this.serial_numberField = value;
        }
    }
}
