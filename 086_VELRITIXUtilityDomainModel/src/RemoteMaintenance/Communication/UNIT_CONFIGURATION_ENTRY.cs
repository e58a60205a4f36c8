namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class UNIT_CONFIGURATION_ENTRY
{
    private INPUT_INFORMATION_ENTRY[] input_informationField;
    private OUTPUT_OPTION_UNIT_INFORMATION_ENTRY[] output_option_informationField;
    private TONER_CONFIGURATION_ENTRY[] toner_informationField;
    private SCANNER_INFORMATION_ENTRY[] scanner_informationField;
    private MEMORY_DEVICE_INFORMATION_ENTRY[] memory_device_informationField;
    private FUNCTIONALITY_INFORMATION_ENTRY[] funtionality_informationField;
    private USB_DEVICE_TYPE[] usb_device_informationField;
    private DEFAULT_UNIT_INFORMATION_ENTRY[] default_unit_informationField;

    [System.Xml.Serialization.XmlElementAttribute("input_information")]
    public INPUT_INFORMATION_ENTRY[] input_information
    {
        get
        {
            return this.input_informationField;
        }
        set
        {
            this.input_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("output_option_information")]
    public OUTPUT_OPTION_UNIT_INFORMATION_ENTRY[] output_option_information
    {
        get
        {
            return this.output_option_informationField;
        }
        set
        {
            this.output_option_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("toner_information")]
    public TONER_CONFIGURATION_ENTRY[] toner_information
    {
        get
        {
            return this.toner_informationField;
        }
        set
        {
            this.toner_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("scanner_information")]
    public SCANNER_INFORMATION_ENTRY[] scanner_information
    {
        get
        {
            return this.scanner_informationField;
        }
        set
        {
            this.scanner_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("memory_device_information")]
    public MEMORY_DEVICE_INFORMATION_ENTRY[] memory_device_information
    {
        get
        {
            return this.memory_device_informationField;
        }
        set
        {
            this.memory_device_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("funtionality_information")]
    public FUNCTIONALITY_INFORMATION_ENTRY[] funtionality_information
    {
        get
        {
            return this.funtionality_informationField;
        }
        set
        {
            this.funtionality_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("usb_device_information")]
    public USB_DEVICE_TYPE[] usb_device_information
    {
        get
        {
            return this.usb_device_informationField;
        }
        set
        {
            this.usb_device_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("default_unit_information")]
    public DEFAULT_UNIT_INFORMATION_ENTRY[] default_unit_information
    {
        get
        {
            return this.default_unit_informationField;
        }
        set
        {
            this.default_unit_informationField = value;
        }
    }
}
