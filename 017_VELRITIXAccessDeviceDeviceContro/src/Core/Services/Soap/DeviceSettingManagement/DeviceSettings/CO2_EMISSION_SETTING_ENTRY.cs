using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class CO2_EMISSION_SETTING_ENTRY
{
    
    private DEFAULT_DISPLAY_SETTING_ENTRY default_display_settingField;
    
    private int co2_emission_factorField;
    
    private bool co2_emission_factorFieldSpecified;
    public DEFAULT_DISPLAY_SETTING_ENTRY default_display_setting
    {
        get
        {
            return this.default_display_settingField;
        }
        set
        {
            this.default_display_settingField = value;
        }
    }
    public int co2_emission_factor
    {
        get
        {
            return this.co2_emission_factorField;
        }
        set
        {
            this.co2_emission_factorField = value;
        }
    }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool co2_emission_factorSpecified
    {
        get
        {
            return this.co2_emission_factorFieldSpecified;
        }
        set
        {
            this.co2_emission_factorFieldSpecified = value;
        }
    }
}
