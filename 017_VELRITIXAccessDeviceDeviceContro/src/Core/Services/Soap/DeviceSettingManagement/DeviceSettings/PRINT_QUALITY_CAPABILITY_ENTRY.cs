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
public class PRINT_QUALITY_CAPABILITY_ENTRY
{
    private TONE_TYPE_CAPABILITY_ENTRY toneField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY kirField;

    private PRINTER_RESOLUTION_TYPE_CAPABILITY_ENTRY resolutionField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY glossModeField;

    private ECOPRINT_CAPABILITY_ENTRY ecoprintField;

    private PRINTER_RESOLUTION_CONVERSION_TYPE_CAPABILITY_ENTRY printerResolutionConversionField;

    public TONE_TYPE_CAPABILITY_ENTRY tone
    {
        get
        {
            return toneField;
        }
        set
        {
            toneField = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY kir
    {
        get
        {
            return kirField;
        }
        set
        {
            kirField = value;
        }
    }

    public PRINTER_RESOLUTION_TYPE_CAPABILITY_ENTRY resolution
    {
        get
        {
            return resolutionField;
        }
        set
        {
            resolutionField = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY gloss_mode
    {
        get
        {
            return glossModeField;
        }
        set
        {
            glossModeField = value;
        }
    }

    public ECOPRINT_CAPABILITY_ENTRY ecoprint
    {
        get
        {
            return ecoprintField;
        }
        set
        {
            ecoprintField = value;
        }
    }

    public PRINTER_RESOLUTION_CONVERSION_TYPE_CAPABILITY_ENTRY printer_resolution_conversion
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
}
