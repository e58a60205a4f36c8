namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class TONER_RFID_ENTRY
{
    private byte[] vendor_codeField;
    private byte[] destination_codeField;
    private string toner_nameField;
    private string lot_numberField;
    private uint max_capacityField;
    private bool max_capacityFieldSpecified;
    private byte[] empty_informationField;
    private uint refill_counterField;
    private bool refill_counterFieldSpecified;
    private string serial_numberField;

    [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
    public byte[] vendor_code
    {
        get
        {
            return this.vendor_codeField;
        }
        set
        {
            this.vendor_codeField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
    public byte[] destination_code
    {
        get
        {
            return this.destination_codeField;
        }
        set
        {
            this.destination_codeField = value;
        }
    }

    public string toner_name
    {
        get
        {
            return this.toner_nameField;
        }
        set
        {
            this.toner_nameField = value;
        }
    }

    public string lot_number
    {
        get
        {
            return this.lot_numberField;
        }
        set
        {
            this.lot_numberField = value;
        }
    }

    public uint max_capacity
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

    [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
    public byte[] empty_information
    {
        get
        {
            return this.empty_informationField;
        }
        set
        {
            this.empty_informationField = value;
        }
    }

    public uint refill_counter
    {
        get
        {
            return this.refill_counterField;
        }
        set
        {
            this.refill_counterField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool refill_counterSpecified
    {
        get
        {
            return this.refill_counterFieldSpecified;
        }
        set
        {
            this.refill_counterFieldSpecified = value;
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
