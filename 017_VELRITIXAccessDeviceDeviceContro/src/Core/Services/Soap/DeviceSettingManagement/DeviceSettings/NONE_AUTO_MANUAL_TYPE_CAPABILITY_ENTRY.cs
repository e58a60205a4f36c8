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
public class NONE_AUTO_MANUAL_TYPE_CAPABILITY_ENTRY
{
    private NONE_AUTO_MANUAL_TYPE[] none_auto_manualField;
    private READ_WRITE_TYPE read_writeField;
    [XmlElement("none_auto_manual")]
    public NONE_AUTO_MANUAL_TYPE[] none_auto_manual
    {
        get
        {
            return this.none_auto_manualField;
        }
        set
        {
            this.none_auto_manualField = value;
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
