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
public class PRINT_DUPLEX_SETTING_ENTRY
{
    private ON_OFF_TYPE modeField;
    private bool modeFieldSpecified;
    private BINDING_TYPE finishing_bindingField;
    private bool finishing_bindingFieldSpecified;
    private ON_OFF_TYPE book_original_copy_finishingField;
    private bool book_original_copy_finishingFieldSpecified;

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

    public BINDING_TYPE finishing_binding
    {
        get
        {
            return this.finishing_bindingField;
        }
        set
        {
            this.finishing_bindingField = value;
        }
    }

    [XmlIgnore()]
    public bool finishing_bindingSpecified
    {
        get
        {
            return this.finishing_bindingFieldSpecified;
        }
        set
        {
            this.finishing_bindingFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE book_original_copy_finishing
    {
        get
        {
            return this.book_original_copy_finishingField;
        }
        set
        {
            this.book_original_copy_finishingField = value;
        }
    }

    [XmlIgnore()]
    public bool book_original_copy_finishingSpecified
    {
        get
        {
            return this.book_original_copy_finishingFieldSpecified;
        }
        set
        {
            this.book_original_copy_finishingFieldSpecified = value;
        }
    }
}
