using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[Serializable]
[GeneratedCode("svcutil", "3.0.4506.2152")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class DATA_OVERWRITE_METHOD_TYPE_CAPABILITY_ENTRY
{
    private DATA_OVERWRITE_METHOD_TYPE[] data_overwrite_methodField;

    private READ_WRITE_TYPE read_writeField;

    [XmlElement("data_overwrite_method", Order = 0)]
    public DATA_OVERWRITE_METHOD_TYPE[] data_overwrite_method
    {
        get
        {
            return data_overwrite_methodField;
        }
        set
        {
            data_overwrite_methodField = value;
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
