namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FAX_COUNTRY_SETTING_ENTRY {
    
    private string country_codeField;
    
    private PBX_PSTN_TYPE pbx_pstnField;
    
    private bool pbx_pstnFieldSpecified;
    
    private PBX_TYPE pbxField;
    
    private bool pbxFieldSpecified;
    
    private string pstnField;
    
    public string country_code {
        get {
            return this.country_codeField;
        }
        set {
            this.country_codeField = value;
        }
    }
    
    public PBX_PSTN_TYPE pbx_pstn {
        get {
            return this.pbx_pstnField;
        }
        set {
            this.pbx_pstnField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool pbx_pstnSpecified {
        get {
            return this.pbx_pstnFieldSpecified;
        }
        set {
            this.pbx_pstnFieldSpecified = value;
        }
    }
    
    public PBX_TYPE pbx {
        get {
            return this.pbxField;
        }
        set {
            this.pbxField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool pbxSpecified {
        get {
            return this.pbxFieldSpecified;
        }
        set {
            this.pbxFieldSpecified = value;
        }
    }
    
    public string pstn {
        get {
            return this.pstnField;
        }
        set {
            this.pstnField = value;
        }
    }
}
