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
public class FORM_OVERLAY_SETTING_ENTRY
{
    private FORM_OVERLAY_MODE_TYPE modeField;
    private bool modeFieldSpecified;
    private int exposureField;
    private bool exposureFieldSpecified;
    private FORM_OVERLAY_METHOD_TYPE overlay_methodField;
    private bool overlay_methodFieldSpecified;
    private FORM_OVERLAY_BOX_TYPE box_typeField;
    private bool box_typeFieldSpecified;
    private int box_numberField;
    private bool box_numberFieldSpecified;
    private string box_passwordField;
    private string document_nameField;

    public FORM_OVERLAY_MODE_TYPE mode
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

    public int exposure
    {
        get
        {
            return this.exposureField;
        }
        set
        {
            this.exposureField = value;
        }
    }

    [XmlIgnore()]
    public bool exposureSpecified
    {
        get
        {
            return this.exposureFieldSpecified;
        }
        set
        {
            this.exposureFieldSpecified = value;
        }
    }

    public FORM_OVERLAY_METHOD_TYPE overlay_method
    {
        get
        {
            return this.overlay_methodField;
        }
        set
        {
            this.overlay_methodField = value;
        }
    }

    [XmlIgnore()]
    public bool overlay_methodSpecified
    {
        get
        {
            return this.overlay_methodFieldSpecified;
        }
        set
        {
            this.overlay_methodFieldSpecified = value;
        }
    }

    public FORM_OVERLAY_BOX_TYPE box_type
    {
        get
        {
            return this.box_typeField;
        }
        set
        {
            this.box_typeField = value;
        }
    }

    [XmlIgnore()]
    public bool box_typeSpecified
    {
        get
        {
            return this.box_typeFieldSpecified;
        }
        set
        {
            this.box_typeFieldSpecified = value;
        }
    }

    public int box_number
    {
        get
        {
            return this.box_numberField;
        }
        set
        {
            this.box_numberField = value;
        }
    }

    [XmlIgnore()]
    public bool box_numberSpecified
    {
        get
        {
            return this.box_numberFieldSpecified;
        }
        set
        {
            this.box_numberFieldSpecified = value;
        }
    }

    public string box_password
    {
        get
        {
            return this.box_passwordField;
        }
        set
        {
            this.box_passwordField = value;
        }
    }

    public string document_name
    {
        get
        {
            return this.document_nameField;
        }
        set
        {
            this.document_nameField = value;
        }
    }
}
