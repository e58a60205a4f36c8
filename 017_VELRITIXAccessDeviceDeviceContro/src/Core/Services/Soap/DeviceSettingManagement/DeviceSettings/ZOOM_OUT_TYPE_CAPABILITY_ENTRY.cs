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
public class ZOOM_OUT_TYPE_CAPABILITY_ENTRY
{
    private ZOOM_OUT_TYPE[] zoomOutField;

    private READ_WRITE_TYPE readWriteField;

    [XmlElement("zoom_out")]
    public ZOOM_OUT_TYPE[] zoom_out
    {
        get
        {
            return zoomOutField;
        }
        set
        {
            zoomOutField = value;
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
