namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DIAL_IN_SETTING_CAPABILITY_ENTRY {
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY dial_inField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY dial_in_numberField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY dial_in_fax_numberField;
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY dial_in {
        get {
            return this.dial_inField;
        }
        set {
            this.dial_inField = value;
        }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY dial_in_number {
        get {
            return this.dial_in_numberField;
        }
        set {
            this.dial_in_numberField = value;
        }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY dial_in_fax_number {
        get {
            return this.dial_in_fax_numberField;
        }
        set {
            this.dial_in_fax_numberField = value;
        }
    }
}
