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
    public partial class FAX_REMOTE_DIAGNOSTICS_SETTING_ENTRY {
        
        private ON_OFF_TYPE remote_diagnostics_settingField;
        
        private bool remote_diagnostics_settingFieldSpecified;
        
        private string remote_diagnostics_idField;
        
        /// <remarks/>
        public ON_OFF_TYPE remote_diagnostics_setting {
            get {
                return this.remote_diagnostics_settingField;
            }
            set {
                this.remote_diagnostics_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remote_diagnostics_settingSpecified {
            get {
                return this.remote_diagnostics_settingFieldSpecified;
            }
            set {
                this.remote_diagnostics_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string remote_diagnostics_id {
            get {
                return this.remote_diagnostics_idField;
            }
            set {
                this.remote_diagnostics_idField = value;
            }
        }
    }
}
