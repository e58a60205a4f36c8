namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class BACKUP_RESTORE_SETTING_CAPABILITY_ENTRY {
            
            private TARGET_DATA_SETTING_CAPABILITY_ENTRY target_dataField;
            
            private SMB_INFORMATION_CAPABILITY_ENTRY smb_destinationField;
            
            private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY
                encryption_passwordField;
            
            private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY
                result_notification_destinationField;
            
            private AUTO_BACKUP_SETTING_CAPABILITY_ENTRY
                auto_backup_settingField;
            
            public TARGET_DATA_SETTING_CAPABILITY_ENTRY target_data {
                get {
                    return this.target_dataField;
                }
                set {
                    this.target_dataField = value;
                }
            }
            
            public SMB_INFORMATION_CAPABILITY_ENTRY smb_destination {
                get {
                    return this.smb_destinationField;
                }
                set {
                    this.smb_destinationField = value;
                }
            }
            
            public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY encryption_password
                {
                get {
                    return this.encryption_passwordField;
                }
                set {
                    this.encryption_passwordField = value;
                }
            }
            
            public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY
                result_notification_destination {
                get {
                    return this.result_notification_destinationField;
                }
                set {
                    this.result_notification_destinationField = value;
                }
            }
            
            public AUTO_BACKUP_SETTING_CAPABILITY_ENTRY auto_backup_setting {
                get {
                    return this.auto_backup_settingField;
                }
                set {
                    this.auto_backup_settingField = value;
                }
            }
        }
}
