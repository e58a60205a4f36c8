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
public class DUPLEX_PRINT_TYPE_CAPABILITY_ENTRY
{
    private DUPLEX_PRINT_TYPE[] duplexPrintField;

    private READ_WRITE_TYPE readWriteField;

    [XmlElement("duplex_print")]
    public DUPLEX_PRINT_TYPE[] duplex_print
    {
        get
        {
            return duplexPrintField;
        }
        set
        {
            duplexPrintField = value;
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
