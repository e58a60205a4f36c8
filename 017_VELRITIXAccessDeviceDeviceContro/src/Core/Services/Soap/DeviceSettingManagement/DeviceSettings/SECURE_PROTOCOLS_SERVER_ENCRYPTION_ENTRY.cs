namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY {
        
        private ON_OFF_TYPE desField;
        
        private bool desFieldSpecified;
        
        private ON_OFF_TYPE _3desField;
        
        private bool _3desFieldSpecified;
        
        private ON_OFF_TYPE aesField;
        
        private bool aesFieldSpecified;
        
        private ON_OFF_TYPE arcfourField;
        
        private bool arcfourFieldSpecified;
        
        private ON_OFF_TYPE aes_gcmField;
        
        private bool aes_gcmFieldSpecified;
        
        private ON_OFF_TYPE chacha20_poly1305Field;
        
        private bool chacha20_poly1305FieldSpecified;
        
        public ON_OFF_TYPE des {
            get {
                return this.desField;
            }
            set {
                this.desField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool desSpecified {
            get {
                return this.desFieldSpecified;
            }
            set {
                this.desFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE _3des {
            get {
                return this._3desField;
            }
            set {
                this._3desField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool _3desSpecified {
            get {
                return this._3desFieldSpecified;
            }
            set {
                this._3desFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE aes {
            get {
                return this.aesField;
            }
            set {
                this.aesField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool aesSpecified {
            get {
                return this.aesFieldSpecified;
            }
            set {
                this.aesFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE arcfour {
            get {
                return this.arcfourField;
            }
            set {
                this.arcfourField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool arcfourSpecified {
            get {
                return this.arcfourFieldSpecified;
            }
            set {
                this.arcfourFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE aes_gcm {
            get {
                return this.aes_gcmField;
            }
            set {
                this.aes_gcmField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool aes_gcmSpecified {
            get {
                return this.aes_gcmFieldSpecified;
            }
            set {
                this.aes_gcmFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE chacha20_poly1305 {
            get {
                return this.chacha20_poly1305Field;
            }
            set {
                this.chacha20_poly1305Field = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool chacha20_poly1305Specified {
            get {
                return this.chacha20_poly1305FieldSpecified;
            }
            set {
                this.chacha20_poly1305FieldSpecified = value;
            }
        }
    }
}
