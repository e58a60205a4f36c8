namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class START_TIME_CAPABILITY_ENTRY {
            
            private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY minuteField;
            
            private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY hourField;
            
            public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY minute {
                get {
                    return this.minuteField;
                }
                set {
                    this.minuteField = value;
                }
            }
            
            public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY hour {
                get {
                    return this.hourField;
                }
                set {
                    this.hourField = value;
                }
            }
        }
}
