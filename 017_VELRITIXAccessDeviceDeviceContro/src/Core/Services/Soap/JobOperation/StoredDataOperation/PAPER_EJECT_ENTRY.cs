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
public class PAPER_EJECT_ENTRY
{
    private OUTPUT_BIN_TYPE output_binField;
    private bool output_binFieldSpecified;
    private OUTPUT_FACE_TYPE output_faceField;
    private bool output_faceFieldSpecified;

    public OUTPUT_BIN_TYPE output_bin
    {
        get
        {
            return this.output_binField;
        }
        set
        {
            this.output_binField = value;
        }
    }

    [XmlIgnore()]
    public bool output_binSpecified
    {
        get
        {
            return this.output_binFieldSpecified;
        }
        set
        {
            this.output_binFieldSpecified = value;
        }
    }

    public OUTPUT_FACE_TYPE output_face
    {
        get
        {
            return this.output_faceField;
        }
        set
        {
            this.output_faceField = value;
        }
    }

    [XmlIgnore()]
    public bool output_faceSpecified
    {
        get
        {
            return this.output_faceFieldSpecified;
        }
        set
        {
            this.output_faceFieldSpecified = value;
        }
    }
}
