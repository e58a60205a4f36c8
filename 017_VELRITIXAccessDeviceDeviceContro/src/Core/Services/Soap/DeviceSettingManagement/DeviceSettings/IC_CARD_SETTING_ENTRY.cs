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
    public partial class IC_CARD_SETTING_ENTRY {
        
        private IC_CARD_READ_KIND_TYPE ic_card_read_kindField;
        
        private bool ic_card_read_kindFieldSpecified;
        
        private FELICA_READ_SETTING_ENTRY[] felica_read_settingField;
        
        private MIFARE_READ_SETTING_ENTRY[] mifare_read_settingField;
        
        /// <remarks/>
        public IC_CARD_READ_KIND_TYPE ic_card_read_kind {
            get {
                return this.ic_card_read_kindField;
            }
            set {
                this.ic_card_read_kindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ic_card_read_kindSpecified {
            get {
                return this.ic_card_read_kindFieldSpecified;
            }
            set {
                this.ic_card_read_kindFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("felica_read_setting")]
        public FELICA_READ_SETTING_ENTRY[] felica_read_setting {
            get {
                return this.felica_read_settingField;
            }
            set {
                this.felica_read_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mifare_read_setting")]
        public MIFARE_READ_SETTING_ENTRY[] mifare_read_setting {
            get {
                return this.mifare_read_settingField;
            }
            set {
                this.mifare_read_settingField = value;
            }
        }
    }
}
