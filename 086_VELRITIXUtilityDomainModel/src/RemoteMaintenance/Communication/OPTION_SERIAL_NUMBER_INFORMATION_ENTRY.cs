namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class OPTION_SERIAL_NUMBER_INFORMATION_ENTRY
{
    private OPTION_DEVICE_TYPE typeField;
    private string serial_numberField;

    public OPTION_DEVICE_TYPE type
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
