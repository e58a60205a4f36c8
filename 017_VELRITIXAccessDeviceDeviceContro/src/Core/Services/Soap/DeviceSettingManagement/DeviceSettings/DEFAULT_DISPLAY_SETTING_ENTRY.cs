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
public class DEFAULT_DISPLAY_SETTING_ENTRY
{
    
    private CO2_DISPAY_INFO_TYPE display_informationField;
    
    private bool display_informationFieldSpecified;
    
    private CO2_ACCUMULATION_TYPE cumulative_unitField;
    
    private bool cumulative_unitFieldSpecified;
    public CO2_DISPAY_INFO_TYPE display_information
    {
        get
        {
            return this.display_informationField;
        }
        set
        {
            this.display_informationField = value;
        }
    }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool display_informationSpecified
    {
        get
        {
            return this.display_informationFieldSpecified;
        }
        set
        {
            this.display_informationFieldSpecified = value;
        }
    }
    public CO2_ACCUMULATION_TYPE cumulative_unit
    {
        get
        {
            return this.cumulative_unitField;
        }
        set
        {
            this.cumulative_unitField = value;
        }
    }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool cumulative_unitSpecified
    {
        get
        {
            return this.cumulative_unitFieldSpecified;
        }
        set
        {
            this.cumulative_unitFieldSpecified = value;
        }
    }
}
