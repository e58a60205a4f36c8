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
public class PAPER_CAPABILITY_ENTRY
{
    private DUPLEX_PRINT_TYPE_CAPABILITY_ENTRY duplexPrintField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY overrideA4LetterField;

    public DUPLEX_PRINT_TYPE_CAPABILITY_ENTRY duplex_print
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

    public ON_OFF_TYPE_CAPABILITY_ENTRY override_a4_letter
    {
        get
        {
            return overrideA4LetterField;
        }
        set
        {
            overrideA4LetterField = value;
        }
    }
}
