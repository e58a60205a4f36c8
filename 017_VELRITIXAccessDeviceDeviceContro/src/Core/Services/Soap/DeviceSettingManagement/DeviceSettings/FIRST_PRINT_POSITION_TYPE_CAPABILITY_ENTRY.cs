using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class FIRST_PRINT_POSITION_TYPE_CAPABILITY_ENTRY
{
    private FIRST_PRINT_POSITION_TYPE[] first_print_positionField;
    private READ_WRITE_TYPE read_writeField;
    [XmlElement("first_print_position")]
    public FIRST_PRINT_POSITION_TYPE[] first_print_position
    {
        get
        {
            return this.first_print_positionField;
        }
        set
        {
            this.first_print_positionField = value;
        }
    }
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
