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
public class PRINTER_RESOLUTION_CONVERSION_TYPE_CAPABILITY_ENTRY
{
    private PRINTER_RESOLUTION_CONVERSION_TYPE[] printerResolutionConversionField;

    private READ_WRITE_TYPE readWriteField;

    [XmlElement("printer_resolution_conversion")]
    public PRINTER_RESOLUTION_CONVERSION_TYPE[] printer_resolution_conversion
    {
        get
        {
            return printerResolutionConversionField;
        }
        set
        {
            printerResolutionConversionField = value;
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
