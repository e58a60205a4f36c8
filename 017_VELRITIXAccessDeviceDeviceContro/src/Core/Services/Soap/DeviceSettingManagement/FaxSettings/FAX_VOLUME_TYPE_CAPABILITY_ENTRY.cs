namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FAX_VOLUME_TYPE_CAPABILITY_ENTRY {
    
    private FAX_VOLUME_TYPE[] fax_volumeField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("fax_volume")]
    public FAX_VOLUME_TYPE[] fax_volume {
        get {
            return this.fax_volumeField;
        }
        set {
            this.fax_volumeField = value;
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
