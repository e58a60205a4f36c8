using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SIGNATURE_METHOD_TYPE_CAPABILITY_ENTRY
{
    private SIGNATURE_METHOD_TYPE[] signature_methodField;

    private READ_WRITE_TYPE read_writeField;

    [XmlElement("signature_method", Order = 0)]
    public SIGNATURE_METHOD_TYPE[] signature_method
    {
        get
        {
            return signature_methodField;
        }
        set
        {
            signature_methodField = value;
        }
    }

    [XmlElement(Order = 1)]
    public READ_WRITE_TYPE read_write
    {
        get
        {
            return read_writeField;
        }
        set
        {
            read_writeField = value;
        }
    }
}
