namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class OUTPUT_SETTING_CAPABILITY_ENTRY {
    
    private OUTPUT_BIN_TYPE_CAPABILITY_ENTRY port_1_outputField;
    
    private OUTPUT_BIN_TYPE_CAPABILITY_ENTRY port_2_outputField;
    
    public OUTPUT_BIN_TYPE_CAPABILITY_ENTRY port_1_output {
        get {
            return this.port_1_outputField;
        }
        set {
            this.port_1_outputField = value;
        }
    }
    
    public OUTPUT_BIN_TYPE_CAPABILITY_ENTRY port_2_output {
        get {
            return this.port_2_outputField;
        }
        set {
            this.port_2_outputField = value;
        }
    }
}
