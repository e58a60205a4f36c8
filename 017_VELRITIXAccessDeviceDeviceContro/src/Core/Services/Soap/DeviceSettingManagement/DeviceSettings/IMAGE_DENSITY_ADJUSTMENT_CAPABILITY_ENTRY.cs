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
public class IMAGE_DENSITY_ADJUSTMENT_CAPABILITY_ENTRY
{
    private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY manual_copy_density_adjustmentField;
    private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY manual_scan_density_adjustmentField;
    private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY manual_fax_density_adjustmentField;
    public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY manual_copy_density_adjustment
    {
        get
        {
            return this.manual_copy_density_adjustmentField;
        }
        set
        {
            this.manual_copy_density_adjustmentField = value;
        }
    }
    public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY manual_scan_density_adjustment
    {
        get
        {
            return this.manual_scan_density_adjustmentField;
        }
        set
        {
            this.manual_scan_density_adjustmentField = value;
        }
    }
    public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY manual_fax_density_adjustment
    {
        get
        {
            return this.manual_fax_density_adjustmentField;
        }
        set
        {
            this.manual_fax_density_adjustmentField = value;
        }
    }
}
