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
public class THREE_FOLD_SETTING_ENTRY
{
    private THREE_FOLD_FACE_TYPE faceField;
    private bool faceFieldSpecified;
    private THREE_FOLD_MODE_TYPE modeField;
    private bool modeFieldSpecified;

    public THREE_FOLD_FACE_TYPE face
    {
        get
        {
            return this.faceField;
        }
        set
        {
            this.faceField = value;
        }
    }

    [XmlIgnore()]
    public bool faceSpecified
    {
        get
        {
            return this.faceFieldSpecified;
        }
        set
        {
            this.faceFieldSpecified = value;
        }
    }

    public THREE_FOLD_MODE_TYPE mode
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
}
