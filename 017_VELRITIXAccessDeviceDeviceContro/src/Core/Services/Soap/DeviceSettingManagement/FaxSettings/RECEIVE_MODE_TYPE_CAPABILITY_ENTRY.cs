namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class RECEIVE_MODE_TYPE_CAPABILITY_ENTRY {
    
    private RECEIVE_MODE_TYPE[] receive_modeField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("receive_mode")]
    public RECEIVE_MODE_TYPE[] receive_mode {
        get {
            return this.receive_modeField;
        }
        set {
            this.receive_modeField = value;
        }
    }
    
    public READ_WRITE_TYPE read_write {
        get {
            return this.read_writeField;
        }
        set {
            this.read_writeField = value;
        }
    }
}
