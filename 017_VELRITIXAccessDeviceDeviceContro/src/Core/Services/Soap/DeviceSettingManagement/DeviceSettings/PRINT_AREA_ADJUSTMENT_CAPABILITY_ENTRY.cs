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
public class PRINT_AREA_ADJUSTMENT_CAPABILITY_ENTRY
{
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY landscapeAdjustmentField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY portraitAdjustmentField;

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY landscape_adjustment
    {
        get
        {
            return landscapeAdjustmentField;
        }
        set
        {
            landscapeAdjustmentField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY portrait_adjustment
    {
        get
        {
            return portraitAdjustmentField;
        }
        set
        {
            portraitAdjustmentField = value;
        }
    }
}
