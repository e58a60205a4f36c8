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
public class BLACK_LINE_REDUCTION_TYPE_CAPABILITY_ENTRY
{
    private BLACK_LINE_REDUCTION_TYPE[] black_line_reductionField;
    private READ_WRITE_TYPE read_writeField;
    [XmlElement("black_line_reduction")]
    public BLACK_LINE_REDUCTION_TYPE[] black_line_reduction
    {
        get
        {
            return this.black_line_reductionField;
        }
        set
        {
            this.black_line_reductionField = value;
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
