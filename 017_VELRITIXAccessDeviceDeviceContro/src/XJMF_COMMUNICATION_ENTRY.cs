namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class XJMF_COMMUNICATION_ENTRY {
            
            private ON_OFF_TYPE xjmf_http_certificate_validation_modeField;
            
            private bool xjmf_http_certificate_validation_modeFieldSpecified;
            
            private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY
                certificate_validation_settingField;
            
            [System.Xml.Serialization.XmlElementAttribute(Order=0)]
            public ON_OFF_TYPE xjmf_http_certificate_validation_mode {
                get {
                    return this.xjmf_http_certificate_validation_modeField;
                }
                set {
                    this.xjmf_http_certificate_validation_modeField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool xjmf_http_certificate_validation_modeSpecified {
                get {
                    return this.xjmf_http_certificate_validation_modeFieldSpecified;
                }
                set {
                    this.xjmf_http_certificate_validation_modeFieldSpecified =
                        value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=1)]
            public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY
                certificate_validation_setting {
                get {
                    return this.certificate_validation_settingField;
                }
                set {
                    this.certificate_validation_settingField = value;
                }
            }
        }
}
