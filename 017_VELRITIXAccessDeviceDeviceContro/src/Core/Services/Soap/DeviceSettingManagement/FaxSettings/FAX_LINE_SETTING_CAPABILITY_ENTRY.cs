namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FAX_LINE_SETTING_CAPABILITY_ENTRY {
    
    private FAX_LINE_TYPE_CAPABILITY_ENTRY port_1_lineField;
    
    private FAX_LINE_TYPE_CAPABILITY_ENTRY port_2_lineField;
    
    public FAX_LINE_TYPE_CAPABILITY_ENTRY port_1_line {
        get {
            return this.port_1_lineField;
        }
        set {
            this.port_1_lineField = value;
        }
    }
    
    public FAX_LINE_TYPE_CAPABILITY_ENTRY port_2_line {
        get {
            return this.port_2_lineField;
        }
        set {
            this.port_2_lineField = value;
        }
    }
}
