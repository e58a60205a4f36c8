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
public class IMAGE_BACKGROUND_DENSITY_ADJUSTMENT_CAPABILITY_ENTRY
{
    private NONE_AUTO_MANUAL_TYPE_CAPABILITY_ENTRY auto_copy_density_adjustment_modeField;
    private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY manual_copy_density_adjustmentField;
    private NONE_AUTO_MANUAL_TYPE_CAPABILITY_ENTRY auto_scan_density_adjustment_modeField;
    private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY manual_scan_density_adjustmentField;
    public NONE_AUTO_MANUAL_TYPE_CAPABILITY_ENTRY auto_copy_density_adjustment_mode
    {
        get
        {
            return this.auto_copy_density_adjustment_modeField;
        }
        set
        {
            this.auto_copy_density_adjustment_modeField = value;
        }
    }
    public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY manual_copy_density_adjustment
    {
        get
        {
            return manual_copy_density_adjustmentField;
        }
        set
        {
            manual_copy_density_adjustmentField = value;
        }
    }
    public NONE_AUTO_MANUAL_TYPE_CAPABILITY_ENTRY auto_scan_density_adjustment_mode
    {
        get
        {
            return this.auto_scan_density_adjustment_modeField;
        }
        set
        {
            this.auto_scan_density_adjustment_modeField = value;
        }
    }
    public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY manual_scan_density_adjustment
    {
        get
        {
            return manual_scan_density_adjustmentField;
        }
        set
        {
            manual_scan_density_adjustmentField = value;
        }
    }
}
