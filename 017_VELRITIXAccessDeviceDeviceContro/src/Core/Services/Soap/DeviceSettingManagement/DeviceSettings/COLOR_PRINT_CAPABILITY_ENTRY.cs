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
public class COLOR_PRINT_CAPABILITY_ENTRY
{
    private PRINTER_COLOR_MODE_TYPE_CAPABILITY_ENTRY colorModeField;

    public PRINTER_COLOR_MODE_TYPE_CAPABILITY_ENTRY color_mode
    {
        get
        {
            return colorModeField;
        }
        set
        {
            colorModeField = value;
        }
    }
}
