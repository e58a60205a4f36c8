namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class LOCAL_PHONE_NUMBER_SETTING_CAPABILITY_ENTRY {
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY port_1_phone_numberField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY port_2_phone_numberField;
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY port_1_phone_number {
        get {
            return this.port_1_phone_numberField;
        }
        set {
            this.port_1_phone_numberField = value;
        }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY port_2_phone_number {
        get {
            return this.port_2_phone_numberField;
        }
        set {
            this.port_2_phone_numberField = value;
        }
    }
}
