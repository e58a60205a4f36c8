namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public class ENROLL_CERTIFICATE_ENTRY {
        
        private string country_codeField;
        
        private string state_provinceField;
        
        private string locality_nameField;
        
        private string organization_nameField;
        
        private string organization_unit_nameField;
        
        private string common_nameField;
        
        private string email_addressField;
        
        private CREATE_SELF_CERTIFICATE_KEY_LENGTH_TYPE key_lengthField;
        
        private SUBJECT_ALTERNATIVE_NAME_TYPE subject_alternative_nameField;
        
        private SANS_ENTRY[] sansField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string country_code {
            get {
                return this.country_codeField;
            }
            set {
                this.country_codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string state_province {
            get {
                return this.state_provinceField;
            }
            set {
                this.state_provinceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string locality_name {
            get {
                return this.locality_nameField;
            }
            set {
                this.locality_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string organization_name {
            get {
                return this.organization_nameField;
            }
            set {
                this.organization_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string organization_unit_name {
            get {
                return this.organization_unit_nameField;
            }
            set {
                this.organization_unit_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string common_name {
            get {
                return this.common_nameField;
            }
            set {
                this.common_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string email_address {
            get {
                return this.email_addressField;
            }
            set {
                this.email_addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public CREATE_SELF_CERTIFICATE_KEY_LENGTH_TYPE key_length {
            get {
                return this.key_lengthField;
            }
            set {
                this.key_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public SUBJECT_ALTERNATIVE_NAME_TYPE subject_alternative_name {
            get {
                return this.subject_alternative_nameField;
            }
            set {
                this.subject_alternative_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sans", Order=9)]
        public SANS_ENTRY[] sans {
            get {
                return this.sansField;
            }
            set {
                this.sansField = value;
            }
        }
    }
}
