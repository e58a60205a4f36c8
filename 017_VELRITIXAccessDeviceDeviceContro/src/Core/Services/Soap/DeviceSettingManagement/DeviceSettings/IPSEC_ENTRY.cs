namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IPSEC_ENTRY {
        
        private ON_OFF_TYPE __protocol_modeField;
        
        private bool __protocol_modeFieldSpecified;
        
        private IPSEC_RESTRICTION_TYPE __restrictionField;
        
        private bool __restrictionFieldSpecified;
        
        private ON_OFF_TYPE __expiration_verificationField;
        
        private bool __expiration_verificationFieldSpecified;
        
        private FIPS140_2_MODE_TYPE __fips140_2_modeField;
        
        private bool __fips140_2_modeFieldSpecified;
        
        private FIPS140_3_MODE_TYPE __fips140_3_modeField;
        
        private bool __fips140_3_modeFieldSpecified;
        
        public ON_OFF_TYPE protocol_mode {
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
        
        public IPSEC_RESTRICTION_TYPE restriction {
            get {
                return this.__restrictionField;
            }
            set {
                this.__restrictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool restrictionSpecified {
            get {
                return this.__restrictionFieldSpecified;
            }
            set {
                this.__restrictionFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE expiration_verification {
            get {
                return this.__expiration_verificationField;
            }
            set {
                this.__expiration_verificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expiration_verificationSpecified {
            get {
                return this.__expiration_verificationFieldSpecified;
            }
            set {
                this.__expiration_verificationFieldSpecified = value;
            }
        }
        
        public FIPS140_2_MODE_TYPE fips140_2_mode {
            get {
                return this.__fips140_2_modeField;
            }
            set {
                this.__fips140_2_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fips140_2_modeSpecified {
            get {
                return this.__fips140_2_modeFieldSpecified;
            }
            set {
                this.__fips140_2_modeFieldSpecified = value;
            }
        }
        
        public FIPS140_3_MODE_TYPE fips140_3_mode {
            get {
                return this.__fips140_3_modeField;
            }
            set {
                this.__fips140_3_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fips140_3_modeSpecified {
            get {
                return this.__fips140_3_modeFieldSpecified;
            }
            set {
                this.__fips140_3_modeFieldSpecified = value;
            }
        }
    }
}
