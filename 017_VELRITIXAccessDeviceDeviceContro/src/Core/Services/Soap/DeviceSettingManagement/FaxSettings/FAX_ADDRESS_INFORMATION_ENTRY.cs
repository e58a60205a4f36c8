namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class FAX_ADDRESS_INFORMATION_ENTRY {
        
        private string fax_numberField;
        
        private FAX_TRANSMISSION_RATE speedField;
        
        private ON_OFF_TYPE ecmField;
        
        private string sub_addressField;
        
        private string passwordField;
        
        private ON_OFF_TYPE cipher_modeField;

        private bool cipher_modeFieldSpecified;
        
        private int cipher_key_idField;

        private bool cipher_key_idFieldSpecified;
        
        private ON_OFF_TYPE cipher_boxField;

        private bool cipher_boxFieldSpecified;
        
        private string cipher_box_numberField;
        
        public string fax_number {
            get {
                return this.fax_numberField;
            }
            set {
                this.fax_numberField = value;
            }
        }
        
        public FAX_TRANSMISSION_RATE speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
            }
        }
        
        public ON_OFF_TYPE ecm {
            get {
                return this.ecmField;
            }
            set {
                this.ecmField = value;
            }
        }
        
        public string sub_address {
            get {
                return this.sub_addressField;
            }
            set {
                this.sub_addressField = value;
            }
        }
        
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public ON_OFF_TYPE cipher_mode {
            get {
                return this.cipher_modeField;
            }
            set {
                this.cipher_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cipher_modeSpecified {
            get {
                return this.cipher_modeFieldSpecified;
            }
            set {
                this.cipher_modeFieldSpecified = value;
            }
        }
        
        public int cipher_key_id {
            get {
                return this.cipher_key_idField;
            }
            set {
                this.cipher_key_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cipher_key_idSpecified {
            get {
                return this.cipher_key_idFieldSpecified;
            }
            set {
                this.cipher_key_idFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE cipher_box {
            get {
                return this.cipher_boxField;
            }
            set {
                this.cipher_boxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cipher_boxSpecified {
            get {
                return this.cipher_boxFieldSpecified;
            }
            set {
                this.cipher_boxFieldSpecified = value;
            }
        }
        
        public string cipher_box_number {
            get {
                return this.cipher_box_numberField;
            }
            set {
                this.cipher_box_numberField = value;
            }
        }
    }
}
