using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class DIGITAL_SIGNATURE_SETTING_ENTRY {
        
        private DIGITAL_SIGNATURE_TYPE digital_signatureField;
        
        private bool digital_signatureFieldSpecified;
        
        private PASSWORD_TYPE password_settingField;
        
        private bool password_settingFieldSpecified;
        
        private string passwordField;
        
        private HASH_ALGORITHM_TYPE hash_algorithmField;
        
        private bool hash_algorithmFieldSpecified;
        
        private DIGITAL_SIGNATURE_CERTIFICATION_TYPE certificate_validation_settingField;
        
        private bool certificate_validation_settingFieldSpecified;
        
        private REVOCATION_TYPE revocation_confirmation_methodField;
        
        private bool revocation_confirmation_methodFieldSpecified;
        
        private CERTIFICATE_SIGNATURE_HASH_TYPE[] certificate_signingField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DIGITAL_SIGNATURE_TYPE digital_signature {
            get {
                return this.digital_signatureField;
            }
            set {
                this.digital_signatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool digital_signatureSpecified {
            get {
                return this.digital_signatureFieldSpecified;
            }
            set {
                this.digital_signatureFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PASSWORD_TYPE password_setting {
            get {
                return this.password_settingField;
            }
            set {
                this.password_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool password_settingSpecified {
            get {
                return this.password_settingFieldSpecified;
            }
            set {
                this.password_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public HASH_ALGORITHM_TYPE hash_algorithm {
            get {
                return this.hash_algorithmField;
            }
            set {
                this.hash_algorithmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hash_algorithmSpecified {
            get {
                return this.hash_algorithmFieldSpecified;
            }
            set {
                this.hash_algorithmFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DIGITAL_SIGNATURE_CERTIFICATION_TYPE certificate_validation_setting {
            get {
                return this.certificate_validation_settingField;
            }
            set {
                this.certificate_validation_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool certificate_validation_settingSpecified {
            get {
                return this.certificate_validation_settingFieldSpecified;
            }
            set {
                this.certificate_validation_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public REVOCATION_TYPE revocation_confirmation_method {
            get {
                return this.revocation_confirmation_methodField;
            }
            set {
                this.revocation_confirmation_methodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool revocation_confirmation_methodSpecified {
            get {
                return this.revocation_confirmation_methodFieldSpecified;
            }
            set {
                this.revocation_confirmation_methodFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CERTIFICATE_SIGNATURE_HASH_TYPE[] certificate_signing {
            get {
                return this.certificate_signingField;
            }
            set {
                this.certificate_signingField = value;
            }
        }
    }
}
