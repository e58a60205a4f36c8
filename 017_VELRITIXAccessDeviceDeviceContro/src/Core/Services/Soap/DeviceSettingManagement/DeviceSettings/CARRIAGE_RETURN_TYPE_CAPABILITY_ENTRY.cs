using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[Serializable]
[GeneratedCode("xsd", "4.0.30319.17929")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class CARRIAGE_RETURN_TYPE_CAPABILITY_ENTRY
{
    private CARRIAGE_RETURN_TYPE[] carriageReturnField;

    private READ_WRITE_TYPE readWriteField;

    [XmlElement("carriage_return")]
    public CARRIAGE_RETURN_TYPE[] carriage_return
    {
        get
        {
            return carriageReturnField;
        }
        set
        {
            carriageReturnField = value;
        }
    }

    public READ_WRITE_TYPE read_write
    {
        get
        {
            return readWriteField;
        }
        set
        {
            readWriteField = value;
        }
    }
}
