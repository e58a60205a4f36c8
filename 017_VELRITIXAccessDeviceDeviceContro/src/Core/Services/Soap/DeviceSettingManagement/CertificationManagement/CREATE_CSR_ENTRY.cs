namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public class CREATE_CSR_ENTRY {
        
        private string country_codeField;
        
        private string state_provinceField;
        
        private string locality_nameField;
        
        private string organization_nameField;
        
        private string organization_unit_nameField;
        
        private string common_nameField;
        
        private string email_addressField;
        
        private CREATE_SELF_CERTIFICATE_KEY_LENGTH_TYPE key_lengthField;

        public string country_code {
            get { return country_codeField; }
            set { country_codeField = value; }
        }

        public string state_province {
            get { return state_provinceField; }
            set { state_provinceField = value; }
        }

        public string locality_name {
            get { return locality_nameField; }
            set { locality_nameField = value; }
        }

        public string organization_name {
            get { return organization_nameField; }
            set { organization_nameField = value; }
        }

        public string organization_unit_name {
            get { return organization_unit_nameField; }
            set { organization_unit_nameField = value; }
        }

        public string common_name {
            get { return common_nameField; }
            set { common_nameField = value; }
        }

        public string email_address {
            get { return email_addressField; }
            set { email_addressField = value; }
        }

        public CREATE_SELF_CERTIFICATE_KEY_LENGTH_TYPE key_length {
            get { return key_lengthField; }
            set { key_lengthField = value; }
        }
    }
}
