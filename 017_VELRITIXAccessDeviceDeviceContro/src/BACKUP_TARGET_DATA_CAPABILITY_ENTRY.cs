namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class BACKUP_TARGET_DATA_CAPABILITY_ENTRY {
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY noneField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY deviceField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY networkField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY account_userField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY custom_boxField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY custom_box_docField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY fax_boxField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY fax_box_docField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY panel_programField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY device_addr_bookField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY individual_addr_bookField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY fax_rx_dataField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY other_docField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY media_catalogField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY
                job_account_and_user_authField;
            
            private ON_OFF_TYPE_CAPABILITY_ENTRY allField;
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY none {
                get {
                    return this.noneField;
                }
                set {
                    this.noneField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY device {
                get {
                    return this.deviceField;
                }
                set {
                    this.deviceField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY network {
                get {
                    return this.networkField;
                }
                set {
                    this.networkField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY account_user {
                get {
                    return this.account_userField;
                }
                set {
                    this.account_userField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY custom_box {
                get {
                    return this.custom_boxField;
                }
                set {
                    this.custom_boxField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY custom_box_doc {
                get {
                    return this.custom_box_docField;
                }
                set {
                    this.custom_box_docField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY fax_box {
                get {
                    return this.fax_boxField;
                }
                set {
                    this.fax_boxField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY fax_box_doc {
                get {
                    return this.fax_box_docField;
                }
                set {
                    this.fax_box_docField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY panel_program {
                get {
                    return this.panel_programField;
                }
                set {
                    this.panel_programField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY device_addr_book {
                get {
                    return this.device_addr_bookField;
                }
                set {
                    this.device_addr_bookField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY individual_addr_book {
                get {
                    return this.individual_addr_bookField;
                }
                set {
                    this.individual_addr_bookField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY fax_rx_data {
                get {
                    return this.fax_rx_dataField;
                }
                set {
                    this.fax_rx_dataField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY other_doc {
                get {
                    return this.other_docField;
                }
                set {
                    this.other_docField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY media_catalog {
                get {
                    return this.media_catalogField;
                }
                set {
                    this.media_catalogField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY job_account_and_user_auth {
                get {
                    return this.job_account_and_user_authField;
                }
                set {
                    this.job_account_and_user_authField = value;
                }
            }
            
            public ON_OFF_TYPE_CAPABILITY_ENTRY all {
                get {
                    return this.allField;
                }
                set {
                    this.allField = value;
                }
            }
        }
}
