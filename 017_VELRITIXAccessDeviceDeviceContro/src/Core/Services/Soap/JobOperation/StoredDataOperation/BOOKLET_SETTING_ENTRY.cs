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
public class BOOKLET_SETTING_ENTRY
{
    private ON_OFF_TYPE modeField;
    private bool modeFieldSpecified;
    private BINDING_TYPE binding_orientationField;
    private bool binding_orientationFieldSpecified;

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

    public BINDING_TYPE binding_orientation
    {
        get
        {
            return this.binding_orientationField;
        }
        set
        {
            this.binding_orientationField = value;
        }
    }

    [XmlIgnore()]
    public bool binding_orientationSpecified
    {
        get
        {
            return this.binding_orientationFieldSpecified;
        }
        set
        {
            this.binding_orientationFieldSpecified = value;
        }
    }
}
