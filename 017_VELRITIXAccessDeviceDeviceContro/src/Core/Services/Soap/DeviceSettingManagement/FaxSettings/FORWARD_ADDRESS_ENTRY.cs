namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class FORWARD_ADDRESS_ENTRY {
        
        private int address_indexField;
        
        private ADDRESS_ENTRY addressField;
        
        public int address_index {
            get {
                return this.address_indexField;
            }
            set {
                this.address_indexField = value;
            }
        }
        
        public ADDRESS_ENTRY address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
}
