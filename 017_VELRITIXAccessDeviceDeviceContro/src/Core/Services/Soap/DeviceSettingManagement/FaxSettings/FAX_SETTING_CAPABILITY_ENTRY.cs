namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FAX_SETTING_CAPABILITY_ENTRY {
    
    private FAX_COMMON_SETTING_CAPABILITY_ENTRY common_settingField;
    
    private FAX_DETAIL_CAPABILITY_ENTRY fax_settingField;
    
    private FAX_RESTRICTION_CAPABILITY_ENTRY fax_restriction_settingField;
    
    private FAX_FORWARD_SETTING_CAPABILITY_ENTRY fax_forward_settingField;
    
    private FAX_COUNTRY_SETTING_CAPABILITY_ENTRY fax_country_settingField;
    
    public FAX_COMMON_SETTING_CAPABILITY_ENTRY common_setting {
        get {
            return this.common_settingField;
        }
        set {
            this.common_settingField = value;
        }
    }
    
    public FAX_DETAIL_CAPABILITY_ENTRY fax_setting {
        get {
            return this.fax_settingField;
        }
        set {
            this.fax_settingField = value;
        }
    }
    
    public FAX_RESTRICTION_CAPABILITY_ENTRY fax_restriction_setting {
        get {
            return this.fax_restriction_settingField;
        }
        set {
            this.fax_restriction_settingField = value;
        }
    }
    
    public FAX_FORWARD_SETTING_CAPABILITY_ENTRY fax_forward_setting {
        get {
            return this.fax_forward_settingField;
        }
        set {
            this.fax_forward_settingField = value;
        }
    }
    
    public FAX_COUNTRY_SETTING_CAPABILITY_ENTRY fax_country_setting {
        get {
            return this.fax_country_settingField;
        }
        set {
            this.fax_country_settingField = value;
        }
    }
}
