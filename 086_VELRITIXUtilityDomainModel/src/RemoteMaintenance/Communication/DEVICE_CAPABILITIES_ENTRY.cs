namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DEVICE_CAPABILITIES_ENTRY
{
    private ON_OFF_TYPE duplexField;
    private ON_OFF_TYPE colorField;
    private int print_speed_bwField;
    private int print_speed_colorField;
    private bool print_speed_colorFieldSpecified;
    private ON_OFF_TYPE tdrs_deviceField;
    private bool tdrs_deviceFieldSpecified;
    private int max_hypas_appl_numField;
    private bool max_hypas_appl_numFieldSpecified;

    public ON_OFF_TYPE duplex
    {
        get
        {
            return this.duplexField;
        }
        set
        {
            this.duplexField = value;
        }
    }

    public ON_OFF_TYPE color
    {
        get
        {
            return this.colorField;
        }
        set
        {
            this.colorField = value;
        }
    }

    public int print_speed_bw
    {
        get
        {
            return this.print_speed_bwField;
        }
        set
        {
            this.print_speed_bwField = value;
        }
    }

    public int print_speed_color
    {
        get
        {
            return this.print_speed_colorField;
        }
        set
        {
            this.print_speed_colorField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool print_speed_colorSpecified
    {
        get
        {
            return this.print_speed_colorFieldSpecified;
        }
        set
        {
            this.print_speed_colorFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE tdrs_device
    {
        get
        {
            return this.tdrs_deviceField;
        }
        set
        {
            this.tdrs_deviceField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool tdrs_deviceSpecified
    {
        get
        {
            return this.tdrs_deviceFieldSpecified;
        }
        set
        {
            this.tdrs_deviceFieldSpecified = value;
        }
    }

    public int max_hypas_appl_num
    {
        get
        {
            return this.max_hypas_appl_numField;
        }
        set
        {
            this.max_hypas_appl_numField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool max_hypas_appl_numSpecified
    {
        get
        {
            return this.max_hypas_appl_numFieldSpecified;
        }
        set
        {
            this.max_hypas_appl_numFieldSpecified = value;
        }
    }
}
