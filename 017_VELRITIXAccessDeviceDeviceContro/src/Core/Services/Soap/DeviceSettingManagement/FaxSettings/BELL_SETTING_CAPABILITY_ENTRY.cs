namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class BELL_SETTING_CAPABILITY_ENTRY {
    
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY number_of_rings_normalField;
    
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY number_of_rings_tadField;
    
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY number_of_rings_fax_telField;
    
    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY number_of_rings_normal {
        get {
            return this.number_of_rings_normalField;
        }
        set {
            this.number_of_rings_normalField = value;
        }
    }
    
    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY number_of_rings_tad {
        get {
            return this.number_of_rings_tadField;
        }
        set {
            this.number_of_rings_tadField = value;
        }
    }
    
    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY number_of_rings_fax_tel {
        get {
            return this.number_of_rings_fax_telField;
        }
        set {
            this.number_of_rings_fax_telField = value;
        }
    }
}
