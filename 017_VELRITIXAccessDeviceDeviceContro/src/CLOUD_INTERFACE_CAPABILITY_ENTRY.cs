namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class CLOUD_INTERFACE_CAPABILITY_ENTRY {
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY cloud_agent_modeField;
            
            private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY
                cloud_agent_host_nameField;
            
            private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY
                cloud_agent_port_numberField;
            
            private CLOUD_AGENT_INTERFACE_TYPE_CAPABILITY_ENTRY
                cloud_agent_interface_typeField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY
                cloud_agent_auto_login_settingField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY
                cloud_agent_http_certificate_validation_modeField;
            
            private SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY
                certificate_validation_settingField;
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY cloud_agent_mode {
                get {
                    return this.cloud_agent_modeField;
                }
                set {
                    this.cloud_agent_modeField = value;
                }
            }
            
            public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY cloud_agent_host_name
                {
                get {
                    return this.cloud_agent_host_nameField;
                }
                set {
                    this.cloud_agent_host_nameField = value;
                }
            }
            
            public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY
                cloud_agent_port_number {
                get {
                    return this.cloud_agent_port_numberField;
                }
                set {
                    this.cloud_agent_port_numberField = value;
                }
            }
            
            public CLOUD_AGENT_INTERFACE_TYPE_CAPABILITY_ENTRY
                cloud_agent_interface_type {
                get {
                    return this.cloud_agent_interface_typeField;
                }
                set {
                    this.cloud_agent_interface_typeField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY cloud_agent_auto_login_setting {
                get {
                    return this.cloud_agent_auto_login_settingField;
                }
                set {
                    this.cloud_agent_auto_login_settingField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY
                cloud_agent_http_certificate_validation_mode {
                get {
                    return this.cloud_agent_http_certificate_validation_modeField;
                }
                set {
                    this.cloud_agent_http_certificate_validation_modeField =
                        value;
                }
            }
            
            public SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY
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
