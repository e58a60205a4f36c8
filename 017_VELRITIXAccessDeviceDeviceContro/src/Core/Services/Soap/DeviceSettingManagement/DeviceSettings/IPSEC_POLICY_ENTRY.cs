namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IPSEC_POLICY_ENTRY {
        
        private string __nameField;
        
        private ON_OFF_TYPE __enable_modeField;
        
        private bool __enable_modeFieldSpecified;
        
        private IP_TYPE __ip_modeField;
        
        private bool __ip_modeFieldSpecified;
        
        private IPV4_ADDRESS_TYPE __ipv4_addressField;
        
        private IPV4_ADDRESS_TYPE __subnet_maskField;
        
        private IPV6_ADDRESS_TYPE __ipv6_addressField;
        
        private int __prefix_lengthField;
        
        private bool __prefix_lengthFieldSpecified;
        
        private string __remote_peer_addressField;
        
        private IPSEC_KEY_MANAGEMENT_TYPE __key_management_typeField;
        
        private bool __key_management_typeFieldSpecified;
        
        private IPSEC_CAPSULATION_MODE_TYPE __capsulation_modeField;
        
        private bool __capsulation_modeFieldSpecified;
        
        public string name {
            get {
                return this.__nameField;
            }
            set {
                this.__nameField = value;
            }
        }
        
        public ON_OFF_TYPE enable_mode {
            get {
                return this.__enable_modeField;
            }
            set {
                this.__enable_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enable_modeSpecified {
            get {
                return this.__enable_modeFieldSpecified;
            }
            set {
                this.__enable_modeFieldSpecified = value;
            }
        }
        
        public IP_TYPE ip_mode {
            get {
                return this.__ip_modeField;
            }
            set {
                this.__ip_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ip_modeSpecified {
            get {
                return this.__ip_modeFieldSpecified;
            }
            set {
                this.__ip_modeFieldSpecified = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE ipv4_address {
            get {
                return this.__ipv4_addressField;
            }
            set {
                this.__ipv4_addressField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE subnet_mask {
            get {
                return this.__subnet_maskField;
            }
            set {
                this.__subnet_maskField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE ipv6_address {
            get {
                return this.__ipv6_addressField;
            }
            set {
                this.__ipv6_addressField = value;
            }
        }
        
        public int prefix_length {
            get {
                return this.__prefix_lengthField;
            }
            set {
                this.__prefix_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prefix_lengthSpecified {
            get {
                return this.__prefix_lengthFieldSpecified;
            }
            set {
                this.__prefix_lengthFieldSpecified = value;
            }
        }
        
        public string remote_peer_address {
            get {
                return this.__remote_peer_addressField;
            }
            set {
                this.__remote_peer_addressField = value;
            }
        }
        
        public IPSEC_KEY_MANAGEMENT_TYPE key_management_type {
            get {
                return this.__key_management_typeField;
            }
            set {
                this.__key_management_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool key_management_typeSpecified {
            get {
                return this.__key_management_typeFieldSpecified;
            }
            set {
                this.__key_management_typeFieldSpecified = value;
            }
        }
        
        public IPSEC_CAPSULATION_MODE_TYPE capsulation_mode {
            get {
                return this.__capsulation_modeField;
            }
            set {
                this.__capsulation_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool capsulation_modeSpecified {
            get {
                return this.__capsulation_modeFieldSpecified;
            }
            set {
                this.__capsulation_modeFieldSpecified = value;
            }
        }
    }
}
