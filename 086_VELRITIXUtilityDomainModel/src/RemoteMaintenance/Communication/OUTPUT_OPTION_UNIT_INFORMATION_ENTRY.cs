namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class OUTPUT_OPTION_UNIT_INFORMATION_ENTRY
{
    private string nameField;
    private string absolute_nameField;
    private string serial_numberField;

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
