namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IPSEC_IKE_ADVANCED_PHASE2_ENTRY {
        
        private IPSEC_IKE_PROTOCOL_TYPE __protocol_modeField;
        
        private bool __protocol_modeFieldSpecified;
        
        private IPSEC_IKE_HASH_TYPE[] __hash_modeField;
        
        private IPSEC_IKE_ENCRYPTION_TYPE[] __encryption_modeField;
        
        private int __session_timeField;
        
        private bool __session_timeFieldSpecified;
        
        private int __session_data_sizeField;
        
        private bool __session_data_sizeFieldSpecified;
        
        private ON_OFF_TYPE __pfs_modField;
        
        private bool __pfs_modFieldSpecified;
        
        private IPSEC_IKE_DIFFIE_HELLMAN_TYPE __diffie_hellman_modeField;
        
        private bool __diffie_hellman_modeFieldSpecified;
        
        private ON_OFF_TYPE __esnField;
        
        private bool __esnFieldSpecified;
        
        public IPSEC_IKE_PROTOCOL_TYPE protocol_mode {
            get {
                return this.__protocol_modeField;
            }
            set {
                this.__protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.__protocol_modeFieldSpecified;
            }
            set {
                this.__protocol_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hash_mode")]
        public IPSEC_IKE_HASH_TYPE[] hash_mode {
            get {
                return this.__hash_modeField;
            }
            set {
                this.__hash_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("encryption_mode")]
        public IPSEC_IKE_ENCRYPTION_TYPE[] encryption_mode {
            get {
                return this.__encryption_modeField;
            }
            set {
                this.__encryption_modeField = value;
            }
        }
        
        public int session_time {
            get {
                return this.__session_timeField;
            }
            set {
                this.__session_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool session_timeSpecified {
            get {
                return this.__session_timeFieldSpecified;
            }
            set {
                this.__session_timeFieldSpecified = value;
            }
        }
        
        public int session_data_size {
            get {
                return this.__session_data_sizeField;
            }
            set {
                this.__session_data_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool session_data_sizeSpecified {
            get {
                return this.__session_data_sizeFieldSpecified;
            }
            set {
                this.__session_data_sizeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE pfs_mod {
            get {
                return this.__pfs_modField;
            }
            set {
                this.__pfs_modField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pfs_modSpecified {
            get {
                return this.__pfs_modFieldSpecified;
            }
            set {
                this.__pfs_modFieldSpecified = value;
            }
        }
        
        public IPSEC_IKE_DIFFIE_HELLMAN_TYPE diffie_hellman_mode {
            get {
                return this.__diffie_hellman_modeField;
            }
            set {
                this.__diffie_hellman_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diffie_hellman_modeSpecified {
            get {
                return this.__diffie_hellman_modeFieldSpecified;
            }
            set {
                this.__diffie_hellman_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE esn {
            get {
                return this.__esnField;
            }
            set {
                this.__esnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool esnSpecified {
            get {
                return this.__esnFieldSpecified;
            }
            set {
                this.__esnFieldSpecified = value;
            }
        }
    }
}
