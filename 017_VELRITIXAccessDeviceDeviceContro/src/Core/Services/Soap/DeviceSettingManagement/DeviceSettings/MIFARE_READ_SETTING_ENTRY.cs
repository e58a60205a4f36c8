using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class MIFARE_READ_SETTING_ENTRY {
        
        private string sector_numberField;
        
        private MIFARE_AUTHENTICATION_KEY_TYPE authentication_key_typeField;
        
        private bool authentication_key_typeFieldSpecified;
        
        private string authentication_key_valueField;
        
        /// <remarks/>
        public string sector_number {
            get {
                return this.sector_numberField;
            }
            set {
                this.sector_numberField = value;
            }
        }
        
        /// <remarks/>
        public MIFARE_AUTHENTICATION_KEY_TYPE authentication_key_type {
            get {
                return this.authentication_key_typeField;
            }
            set {
                this.authentication_key_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_key_typeSpecified {
            get {
                return this.authentication_key_typeFieldSpecified;
            }
            set {
                this.authentication_key_typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string authentication_key_value {
            get {
                return this.authentication_key_valueField;
            }
            set {
                this.authentication_key_valueField = value;
            }
        }
    }
}
