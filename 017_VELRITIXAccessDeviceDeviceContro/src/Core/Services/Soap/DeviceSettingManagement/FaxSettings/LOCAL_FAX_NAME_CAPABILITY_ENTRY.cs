namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class LOCAL_FAX_NAME_CAPABILITY_ENTRY {
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY port_1_local_fax_nameField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY port_2_local_fax_nameField;
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY port_1_local_fax_name {
        get {
            return this.port_1_local_fax_nameField;
        }
        set {
            this.port_1_local_fax_nameField = value;
        }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY port_2_local_fax_name {
        get {
            return this.port_2_local_fax_nameField;
        }
        set {
            this.port_2_local_fax_nameField = value;
        }
    }
}
