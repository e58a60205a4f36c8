namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class ADDRESS_ENTRY {
        
        private ADDRESS_ENTRY_TYPE address_entry_typeField;
        
        private ADDRESS_TYPE address_typeField;
        
        private int integration_idField;

        private bool integration_idFieldSpecified;
        
        private ADDRESS_INFORMATION_ENTRY address_informationField;
        
        public ADDRESS_ENTRY_TYPE address_entry_type {
            get {
                return this.address_entry_typeField;
            }
            set {
                this.address_entry_typeField = value;
            }
        }
        
        public ADDRESS_TYPE address_type {
            get {
                return this.address_typeField;
            }
            set {
                this.address_typeField = value;
            }
        }
        
        public int integration_id {
            get {
                return this.integration_idField;
            }
            set {
                this.integration_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool integration_idSpecified {
            get {
                return this.integration_idFieldSpecified;
            }
            set {
                this.integration_idFieldSpecified = value;
            }
        }
        
        public ADDRESS_INFORMATION_ENTRY address_information {
            get {
                return this.address_informationField;
            }
            set {
                this.address_informationField = value;
            }
        }
    }
}
