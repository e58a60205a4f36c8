namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class FAX_INFORMATION_ENTRY {
        private string fax_numberField;
        
        private int connection_begining_speedField;
        
        private bool connection_begining_speedFieldSpecified;
        
        private ON_OFF_TYPE ecmField;
        
        private bool ecmFieldSpecified;
        
        private string fcode_sub_addressField;
        
        private string fcode_passwordField;
        
        private int code_key_idField;
        
        private bool code_key_idFieldSpecified;
        
        private ON_OFF_TYPE code_send_settingField;
        
        private bool code_send_settingFieldSpecified;
        
        private int code_box_numberField;
        
        private bool code_box_numberFieldSpecified;
        
        private ON_OFF_TYPE code_box_settingField;
        
        private bool code_box_settingFieldSpecified;
        
        public string fax_number {
            get {
                return this.fax_numberField;
            }
            set {
                this.fax_numberField = value;
            }
        }
        
        public int connection_begining_speed {
            get {
                return this.connection_begining_speedField;
            }
            set {
                this.connection_begining_speedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connection_begining_speedSpecified {
            get {
                return this.connection_begining_speedFieldSpecified;
            }
            set {
                this.connection_begining_speedFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ecmSpecified {
            get {
                return this.ecmFieldSpecified;
            }
            set {
                this.ecmFieldSpecified = value;
            }
        }
        
        public string fcode_sub_address {
            get {
                return this.fcode_sub_addressField;
            }
            set {
                this.fcode_sub_addressField = value;
            }
        }
        
        public string fcode_password {
            get {
                return this.fcode_passwordField;
            }
            set {
                this.fcode_passwordField = value;
            }
        }
        
        public int code_key_id {
            get {
                return this.code_key_idField;
            }
            set {
                this.code_key_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_key_idSpecified {
            get {
                return this.code_key_idFieldSpecified;
            }
            set {
                this.code_key_idFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE code_send_setting {
            get {
                return this.code_send_settingField;
            }
            set {
                this.code_send_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_send_settingSpecified {
            get {
                return this.code_send_settingFieldSpecified;
            }
            set {
                this.code_send_settingFieldSpecified = value;
            }
        }
        
        public int code_box_number {
            get {
                return this.code_box_numberField;
            }
            set {
                this.code_box_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_numberSpecified {
            get {
                return this.code_box_numberFieldSpecified;
            }
            set {
                this.code_box_numberFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE code_box_setting {
            get {
                return this.code_box_settingField;
            }
            set {
                this.code_box_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_settingSpecified {
            get {
                return this.code_box_settingFieldSpecified;
            }
            set {
                this.code_box_settingFieldSpecified = value;
            }
        }
    }
}
