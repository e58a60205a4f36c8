using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
[XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
public class COLOR_BALANCE_SETTING_ENTRY
{
    private ON_OFF_TYPE modeField;
    private bool modeFieldSpecified;
    private int cyanField;
    private bool cyanFieldSpecified;
    private int magentaField;
    private bool magentaFieldSpecified;
    private int yellowField;
    private bool yellowFieldSpecified;
    private int blackField;
    private bool blackFieldSpecified;

    public ON_OFF_TYPE mode
    {
        get
        {
            return this.modeField;
        }
        set
        {
            this.modeField = value;
        }
    }

    [XmlIgnore()]
    public bool modeSpecified
    {
        get
        {
            return this.modeFieldSpecified;
        }
        set
        {
            this.modeFieldSpecified = value;
        }
    }

    public int cyan
    {
        get
        {
            return this.cyanField;
        }
        set
        {
            this.cyanField = value;
        }
    }

    [XmlIgnore()]
    public bool cyanSpecified
    {
        get
        {
            return this.cyanFieldSpecified;
        }
        set
        {
            this.cyanFieldSpecified = value;
        }
    }

    public int magenta
    {
        get
        {
            return this.magentaField;
        }
        set
        {
            this.magentaField = value;
        }
    }

    [XmlIgnore()]
    public bool magentaSpecified
    {
        get
        {
            return this.magentaFieldSpecified;
        }
        set
        {
            this.magentaFieldSpecified = value;
        }
    }

    public int yellow
    {
        get
        {
            return this.yellowField;
        }
        set
        {
            this.yellowField = value;
        }
    }

    [XmlIgnore()]
    public bool yellowSpecified
    {
        get
        {
            return this.yellowFieldSpecified;
        }
        set
        {
            this.yellowFieldSpecified = value;
        }
    }

    public int black
    {
        get
        {
            return this.blackField;
        }
        set
        {
            this.blackField = value;
        }
    }

    [XmlIgnore()]
    public bool blackSpecified
    {
        get
        {
            return this.blackFieldSpecified;
        }
        set
        {
            this.blackFieldSpecified = value;
        }
    }
}
