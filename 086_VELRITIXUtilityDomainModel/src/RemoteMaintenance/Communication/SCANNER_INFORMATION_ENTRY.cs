namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class SCANNER_INFORMATION_ENTRY
{
    private string nameField;
    private string absolute_nameField;
    private int max_capacityField;
    private bool max_capacityFieldSpecified;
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

    public int max_capacity
    {
        get
        {
            return this.max_capacityField;
        }
        set
        {
            this.max_capacityField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool max_capacitySpecified
    {
        get
        {
            return this.max_capacityFieldSpecified;
        }
        set
        {
            this.max_capacityFieldSpecified = value;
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
