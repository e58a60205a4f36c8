namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class REDUCE_RX_SIZE_TYPE_CAPABILITY_ENTRY {
    
    private REDUCE_RX_SIZE_TYPE[] reduce_rx_sizeField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("reduce_rx_size")]
    public REDUCE_RX_SIZE_TYPE[] reduce_rx_size {
        get {
            return this.reduce_rx_sizeField;
        }
        set {
            this.reduce_rx_sizeField = value;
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
