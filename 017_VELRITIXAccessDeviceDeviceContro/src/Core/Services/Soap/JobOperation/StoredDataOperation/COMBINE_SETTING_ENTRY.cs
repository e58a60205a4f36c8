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
public class COMBINE_SETTING_ENTRY
{
    private COMBINE_MODE_TYPE modeField;
    private bool modeFieldSpecified;
    private COMBINE_LAYOUT_TYPE layoutField;
    private bool layoutFieldSpecified;
    private COMBINE_BORDER_LINE_TYPE border_lineField;
    private bool border_lineFieldSpecified;

    public COMBINE_MODE_TYPE mode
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

    public COMBINE_LAYOUT_TYPE layout
    {
        get
        {
            return this.layoutField;
        }
        set
        {
            this.layoutField = value;
        }
    }

    [XmlIgnore()]
    public bool layoutSpecified
    {
        get
        {
            return this.layoutFieldSpecified;
        }
        set
        {
            this.layoutFieldSpecified = value;
        }
    }

    public COMBINE_BORDER_LINE_TYPE border_line
    {
        get
        {
            return this.border_lineField;
        }
        set
        {
            this.border_lineField = value;
        }
    }

    [XmlIgnore()]
    public bool border_lineSpecified
    {
        get
        {
            return this.border_lineFieldSpecified;
        }
        set
        {
            this.border_lineFieldSpecified = value;
        }
    }
}
