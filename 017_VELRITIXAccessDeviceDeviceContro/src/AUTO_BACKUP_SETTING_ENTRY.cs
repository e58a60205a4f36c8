namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class AUTO_BACKUP_SETTING_ENTRY {
            
            private BACKUP_MODE_TYPE backup_modeField;
            
            private bool backup_modeFieldSpecified;
            
            private WEEK_TYPE backup_mode_weeklyField;
            
            private bool backup_mode_weeklyFieldSpecified;
            
            private START_TIME_ENTRY start_timeField;
            
            public BACKUP_MODE_TYPE backup_mode {
                get {
                    return this.backup_modeField;
                }
                set {
                    this.backup_modeField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool backup_modeSpecified {
                get {
                    return this.backup_modeFieldSpecified;
                }
                set {
                    this.backup_modeFieldSpecified = value;
                }
            }
            
            public WEEK_TYPE backup_mode_weekly {
                get {
                    return this.backup_mode_weeklyField;
                }
                set {
                    this.backup_mode_weeklyField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool backup_mode_weeklySpecified {
                get {
                    return this.backup_mode_weeklyFieldSpecified;
                }
                set {
                    this.backup_mode_weeklyFieldSpecified = value;
                }
            }
            
            public START_TIME_ENTRY start_time {
                get {
                    return this.start_timeField;
                }
                set {
                    this.start_timeField = value;
                }
            }
        }
}
