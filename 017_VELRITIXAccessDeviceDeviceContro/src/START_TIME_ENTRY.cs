namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class START_TIME_ENTRY {
            
            private int minuteField;
            
            private int hourField;
            
            private bool minuteFieldSpecified;
            
            private bool hourFieldSpecified;
            
            public int minute {
                get {
                    return this.minuteField;
                }
                set {
                    this.minuteField = value;
                }
            }
            
            public int hour {
                get {
                    return this.hourField;
                }
                set {
                    this.hourField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool minuteSpecified {
                get {
                    return this.minuteFieldSpecified;
                }
                set {
                    this.minuteFieldSpecified = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool hourSpecified {
                get {
                    return this.hourFieldSpecified;
                }
                set {
                    this.hourFieldSpecified = value;
                }
            }
        }
}
