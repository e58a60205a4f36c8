namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class AUTO_BACKUP_SETTING_CAPABILITY_ENTRY {
            
            private BACKUP_MODE_TYPE_CAPABILITY_ENTRY backup_modeField;
            
            private WEEK_TYPE_CAPABILITY_ENTRY backup_mode_weeklyField;
            
            private START_TIME_CAPABILITY_ENTRY start_timeField;
            
            public BACKUP_MODE_TYPE_CAPABILITY_ENTRY backup_mode {
                get {
                    return this.backup_modeField;
                }
                set {
                    this.backup_modeField = value;
                }
            }
            
            public WEEK_TYPE_CAPABILITY_ENTRY backup_mode_weekly {
                get {
                    return this.backup_mode_weeklyField;
                }
                set {
                    this.backup_mode_weeklyField = value;
                }
            }
            
            public START_TIME_CAPABILITY_ENTRY start_time {
                get {
                    return this.start_timeField;
                }
                set {
                    this.start_timeField = value;
                }
            }
        }
}
