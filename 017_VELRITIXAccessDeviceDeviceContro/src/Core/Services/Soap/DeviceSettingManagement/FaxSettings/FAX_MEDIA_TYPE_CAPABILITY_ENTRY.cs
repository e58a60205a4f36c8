namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FAX_MEDIA_TYPE_CAPABILITY_ENTRY {
    
    private FAX_MEDIA_TYPE[] fax_mediaField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("fax_media")]
    public FAX_MEDIA_TYPE[] fax_media {
        get {
            return this.fax_mediaField;
        }
        set {
            this.fax_mediaField = value;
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
