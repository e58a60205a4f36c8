namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IPSEC_ADVANCED_IKE_PHASE1_ENTRY {
        
        private IPSEC_IKE_HASH_TYPE[] __hash_modeField;
        
        private IPSEC_IKE_ENCRYPTION_TYPE[] __encryption_modeField;
        
        private IPSEC_IKE_DIFFIE_HELLMAN_TYPE __diffie_hellman_modeField;
        
        private bool __diffie_hellman_modeFieldSpecified;
        
        private int __life_timeField;
        
        private bool __life_timeFieldSpecified;
        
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
        
        public int life_time {
            get {
                return this.__life_timeField;
            }
            set {
                this.__life_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool life_timeSpecified {
            get {
                return this.__life_timeFieldSpecified;
            }
            set {
                this.__life_timeFieldSpecified = value;
            }
        }
    }
}
