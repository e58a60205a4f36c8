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
public class APL_FILTER_CAPABILITY_ENTRY
{
    private ON_OFF_TYPE_CAPABILITY_ENTRY usbField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY networkLogicalPrinter1Field;

    private ON_OFF_TYPE_CAPABILITY_ENTRY networkLogicalPrinter2Field;

    private ON_OFF_TYPE_CAPABILITY_ENTRY networkLogicalPrinter3Field;

    private ON_OFF_TYPE_CAPABILITY_ENTRY networkLogicalPrinter4Field;

    public ON_OFF_TYPE_CAPABILITY_ENTRY usb
    {
        get
        {
            return usbField;
        }
        set
        {
            usbField = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY network_logical_printer_1
    {
        get
        {
            return networkLogicalPrinter1Field;
        }
        set
        {
            networkLogicalPrinter1Field = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY network_logical_printer_2
    {
        get
        {
            return networkLogicalPrinter2Field;
        }
        set
        {
            networkLogicalPrinter2Field = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY network_logical_printer_3
    {
        get
        {
            return networkLogicalPrinter3Field;
        }
        set
        {
            networkLogicalPrinter3Field = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY network_logical_printer_4
    {
        get
        {
            return networkLogicalPrinter4Field;
        }
        set
        {
            networkLogicalPrinter4Field = value;
        }
    }
}
