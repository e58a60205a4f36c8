namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FAX_LINE_TYPE_CAPABILITY_ENTRY {
    
    private FAX_LINE_TYPE[] fax_lineField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("fax_line")]
    public FAX_LINE_TYPE[] fax_line {
        get {
            return this.fax_lineField;
        }
        set {
            this.fax_lineField = value;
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
