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
    public partial class CALIBRATION_SETTING_ENTRY {
        
        private AUTO_CALIBRATION_TYPE auto_calibration_settingField;
        
        private bool auto_calibration_settingFieldSpecified;
        
        /// <remarks/>
        public AUTO_CALIBRATION_TYPE auto_calibration_setting {
            get {
                return this.auto_calibration_settingField;
            }
            set {
                this.auto_calibration_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_calibration_settingSpecified {
            get {
                return this.auto_calibration_settingFieldSpecified;
            }
            set {
                this.auto_calibration_settingFieldSpecified = value;
            }
        }
    }
}
