namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class TONER_CONFIGURATION_ENTRY
{
    private TONER_TYPE typeField;
    private string nameField;
    private int max_capacityField;
    private bool max_capacityFieldSpecified;
    private TONER_RFID_ENTRY rfid_informationField;
    private string serial_numberField;

    public TONER_TYPE type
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

    public TONER_RFID_ENTRY rfid_information
    {
        get
        {
            return this.rfid_informationField;
        }
        set
        {
            this.rfid_informationField = value;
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
