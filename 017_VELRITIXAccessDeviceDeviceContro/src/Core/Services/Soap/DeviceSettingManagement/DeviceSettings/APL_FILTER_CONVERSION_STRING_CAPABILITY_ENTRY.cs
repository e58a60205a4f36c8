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
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class APL_FILTER_CONVERSION_STRING_CAPABILITY_ENTRY
{
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY startField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY endField;

    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY start
    {
        get
        {
            return startField;
        }
        set
        {
            startField = value;
        }
    }

    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY end
    {
        get
        {
            return endField;
        }
        set
        {
            endField = value;
        }
    }
}
