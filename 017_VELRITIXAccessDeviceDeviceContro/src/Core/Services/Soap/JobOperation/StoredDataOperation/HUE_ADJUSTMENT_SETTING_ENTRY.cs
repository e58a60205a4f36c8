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
public class HUE_ADJUSTMENT_SETTING_ENTRY
{
    private HUE_ADJUSTMENT_MODE_TYPE modeField;
    private bool modeFieldSpecified;
    private ADJUST_LEVEL_TYPE yellow_green_blue_magenta_adjustmentField;
    private bool yellow_green_blue_magenta_adjustmentFieldSpecified;
    private ADJUST_LEVEL_TYPE green_cyan_magenta_red_adjustmentField;
    private bool green_cyan_magenta_red_adjustmentFieldSpecified;
    private ADJUST_LEVEL_TYPE cyan_blue_red_yellow_adjustmentField;
    private bool cyan_blue_red_yellow_adjustmentFieldSpecified;
    private ADJUST_LEVEL_TYPE cyan_adjustmentField;
    private bool cyan_adjustmentFieldSpecified;
    private ADJUST_LEVEL_TYPE magenta_adjustmentField;
    private bool magenta_adjustmentFieldSpecified;
    private ADJUST_LEVEL_TYPE yellow_adjustmentField;
    private bool yellow_adjustmentFieldSpecified;
    private ADJUST_LEVEL_TYPE red_adjustmentField;
    private bool red_adjustmentFieldSpecified;
    private ADJUST_LEVEL_TYPE green_adjustmentField;
    private bool green_adjustmentFieldSpecified;
    private ADJUST_LEVEL_TYPE blue_adjustmentField;
    private bool blue_adjustmentFieldSpecified;

    public HUE_ADJUSTMENT_MODE_TYPE mode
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

    public ADJUST_LEVEL_TYPE yellow_green_blue_magenta_adjustment
    {
        get
        {
            return this.yellow_green_blue_magenta_adjustmentField;
        }
        set
        {
            this.yellow_green_blue_magenta_adjustmentField = value;
        }
    }

    [XmlIgnore()]
    public bool yellow_green_blue_magenta_adjustmentSpecified
    {
        get
        {
            return this.yellow_green_blue_magenta_adjustmentFieldSpecified;
        }
        set
        {
            this.yellow_green_blue_magenta_adjustmentFieldSpecified = value;
        }
    }

    public ADJUST_LEVEL_TYPE green_cyan_magenta_red_adjustment
    {
        get
        {
            return this.green_cyan_magenta_red_adjustmentField;
        }
        set
        {
            this.green_cyan_magenta_red_adjustmentField = value;
        }
    }

    [XmlIgnore()]
    public bool green_cyan_magenta_red_adjustmentSpecified
    {
        get
        {
            return this.green_cyan_magenta_red_adjustmentFieldSpecified;
        }
        set
        {
            this.green_cyan_magenta_red_adjustmentFieldSpecified = value;
        }
    }

    public ADJUST_LEVEL_TYPE cyan_blue_red_yellow_adjustment
    {
        get
        {
            return this.cyan_blue_red_yellow_adjustmentField;
        }
        set
        {
            this.cyan_blue_red_yellow_adjustmentField = value;
        }
    }

    [XmlIgnore()]
    public bool cyan_blue_red_yellow_adjustmentSpecified
    {
        get
        {
            return this.cyan_blue_red_yellow_adjustmentFieldSpecified;
        }
        set
        {
            this.cyan_blue_red_yellow_adjustmentFieldSpecified = value;
        }
    }

    public ADJUST_LEVEL_TYPE cyan_adjustment
    {
        get
        {
            return this.cyan_adjustmentField;
        }
        set
        {
            this.cyan_adjustmentField = value;
        }
    }

    [XmlIgnore()]
    public bool cyan_adjustmentSpecified
    {
        get
        {
            return this.cyan_adjustmentFieldSpecified;
        }
        set
        {
            this.cyan_adjustmentFieldSpecified = value;
        }
    }

    public ADJUST_LEVEL_TYPE magenta_adjustment
    {
        get
        {
            return this.magenta_adjustmentField;
        }
        set
        {
            this.magenta_adjustmentField = value;
        }
    }

    [XmlIgnore()]
    public bool magenta_adjustmentSpecified
    {
        get
        {
            return this.magenta_adjustmentFieldSpecified;
        }
        set
        {
            this.magenta_adjustmentFieldSpecified = value;
        }
    }

    public ADJUST_LEVEL_TYPE yellow_adjustment
    {
        get
        {
            return this.yellow_adjustmentField;
        }
        set
        {
            this.yellow_adjustmentField = value;
        }
    }

    [XmlIgnore()]
    public bool yellow_adjustmentSpecified
    {
        get
        {
            return this.yellow_adjustmentFieldSpecified;
        }
        set
        {
            this.yellow_adjustmentFieldSpecified = value;
        }
    }

    public ADJUST_LEVEL_TYPE red_adjustment
    {
        get
        {
            return this.red_adjustmentField;
        }
        set
        {
            this.red_adjustmentField = value;
        }
    }

    [XmlIgnore()]
    public bool red_adjustmentSpecified
    {
        get
        {
            return this.red_adjustmentFieldSpecified;
        }
        set
        {
            this.red_adjustmentFieldSpecified = value;
        }
    }

    public ADJUST_LEVEL_TYPE green_adjustment
    {
        get
        {
            return this.green_adjustmentField;
        }
        set
        {
            this.green_adjustmentField = value;
        }
    }

    [XmlIgnore()]
    public bool green_adjustmentSpecified
    {
        get
        {
            return this.green_adjustmentFieldSpecified;
        }
        set
        {
            this.green_adjustmentFieldSpecified = value;
        }
    }

    public ADJUST_LEVEL_TYPE blue_adjustment
    {
        get
        {
            return this.blue_adjustmentField;
        }
        set
        {
            this.blue_adjustmentField = value;
        }
    }

    [XmlIgnore()]
    public bool blue_adjustmentSpecified
    {
        get
        {
            return this.blue_adjustmentFieldSpecified;
        }
        set
        {
            this.blue_adjustmentFieldSpecified = value;
        }
    }
}
