namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SECURE_PROTOCOLS_CLIENT_ENCRYPTION_ENTRY {
        
        private ON_OFF_TYPE __desField;
        
        private bool __desFieldSpecified;
        
        private ON_OFF_TYPE __3desField;
        
        private bool __3desFieldSpecified;
        
        private ON_OFF_TYPE __aesField;
        
        private bool __aesFieldSpecified;
        
        private ON_OFF_TYPE __arcfourField;
        
        private bool __arcfourFieldSpecified;
        
        private ON_OFF_TYPE __aes_gcmField;
        
        private bool __aes_gcmFieldSpecified;
        
        private ON_OFF_TYPE __chacha20_poly1305Field;
        
        private bool __chacha20_poly1305FieldSpecified;
        
        public ON_OFF_TYPE des {
            get {
                return this.__desField;
            }
            set {
                this.__desField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool desSpecified {
            get {
                return this.__desFieldSpecified;
            }
            set {
                this.__desFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE _3des {
            get {
                return this.__3desField;
            }
            set {
                this.__3desField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _3desSpecified {
            get {
                return this.__3desFieldSpecified;
            }
            set {
                this.__3desFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE aes {
            get {
                return this.__aesField;
            }
            set {
                this.__aesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aesSpecified {
            get {
                return this.__aesFieldSpecified;
            }
            set {
                this.__aesFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE arcfour {
            get {
                return this.__arcfourField;
            }
            set {
                this.__arcfourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool arcfourSpecified {
            get {
                return this.__arcfourFieldSpecified;
            }
            set {
                this.__arcfourFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE aes_gcm {
            get {
                return this.__aes_gcmField;
            }
            set {
                this.__aes_gcmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aes_gcmSpecified {
            get {
                return this.__aes_gcmFieldSpecified;
            }
            set {
                this.__aes_gcmFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE chacha20_poly1305 {
            get {
                return this.__chacha20_poly1305Field;
            }
            set {
                this.__chacha20_poly1305Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chacha20_poly1305Specified {
            get {
                return this.__chacha20_poly1305FieldSpecified;
            }
            set {
                this.__chacha20_poly1305FieldSpecified = value;
            }
        }
    }
}
