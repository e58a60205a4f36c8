namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class BACKUP_TARGET_DATA_ENTRY {
            
            private ON_OFF_TYPE noneField;
            
            private bool noneFieldSpecified;
            
            private ON_OFF_TYPE deviceField;
            
            private bool deviceFieldSpecified;
            
            private ON_OFF_TYPE networkField;
            
            private bool networkFieldSpecified;
            
            private ON_OFF_TYPE user_information_and_boxField;
            
            private bool user_information_and_boxFieldSpecified;
            
            private ON_OFF_TYPE custom_box_docField;
            
            private bool custom_box_docFieldSpecified;
            
            private ON_OFF_TYPE fax_box_docField;
            
            private bool fax_box_docFieldSpecified;
            
            private ON_OFF_TYPE device_addr_bookField;
            
            private bool device_addr_bookFieldSpecified;
            
            private ON_OFF_TYPE fax_rx_dataField;
            
            private bool fax_rx_dataFieldSpecified;
            
            private ON_OFF_TYPE other_docField;
            
            private bool other_docFieldSpecified;
            
            private ON_OFF_TYPE media_catalogField;
            
            private bool media_catalogFieldSpecified;
            
            private ON_OFF_TYPE job_account_and_user_authField;
            
            private bool job_account_and_user_authFieldSpecified;
            
            private ON_OFF_TYPE allField;
            
            private bool allFieldSpecified;
            
            public ON_OFF_TYPE none {
                get {
                    return this.noneField;
                }
                set {
                    this.noneField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool noneSpecified {
                get {
                    return this.noneFieldSpecified;
                }
                set {
                    this.noneFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE device {
                get {
                    return this.deviceField;
                }
                set {
                    this.deviceField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool deviceSpecified {
                get {
                    return this.deviceFieldSpecified;
                }
                set {
                    this.deviceFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE network {
                get {
                    return this.networkField;
                }
                set {
                    this.networkField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool networkSpecified {
                get {
                    return this.networkFieldSpecified;
                }
                set {
                    this.networkFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE user_information_and_box {
                get {
                    return this.user_information_and_boxField;
                }
                set {
                    this.user_information_and_boxField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool user_information_and_boxSpecified {
                get {
                    return this.user_information_and_boxFieldSpecified;
                }
                set {
                    this.user_information_and_boxFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE custom_box_doc {
                get {
                    return this.custom_box_docField;
                }
                set {
                    this.custom_box_docField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool custom_box_docSpecified {
                get {
                    return this.custom_box_docFieldSpecified;
                }
                set {
                    this.custom_box_docFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE fax_box_doc {
                get {
                    return this.fax_box_docField;
                }
                set {
                    this.fax_box_docField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool fax_box_docSpecified {
                get {
                    return this.fax_box_docFieldSpecified;
                }
                set {
                    this.fax_box_docFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE device_addr_book {
                get {
                    return this.device_addr_bookField;
                }
                set {
                    this.device_addr_bookField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool device_addr_bookSpecified {
                get {
                    return this.device_addr_bookFieldSpecified;
                }
                set {
                    this.device_addr_bookFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE fax_rx_data {
                get {
                    return this.fax_rx_dataField;
                }
                set {
                    this.fax_rx_dataField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool fax_rx_dataSpecified {
                get {
                    return this.fax_rx_dataFieldSpecified;
                }
                set {
                    this.fax_rx_dataFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE other_doc {
                get {
                    return this.other_docField;
                }
                set {
                    this.other_docField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool other_docSpecified {
                get {
                    return this.other_docFieldSpecified;
                }
                set {
                    this.other_docFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE media_catalog {
                get {
                    return this.media_catalogField;
                }
                set {
                    this.media_catalogField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool media_catalogSpecified {
                get {
                    return this.media_catalogFieldSpecified;
                }
                set {
                    this.media_catalogFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE job_account_and_user_auth {
                get {
                    return this.job_account_and_user_authField;
                }
                set {
                    this.job_account_and_user_authField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool job_account_and_user_authSpecified {
                get {
                    return this.job_account_and_user_authFieldSpecified;
                }
                set {
                    this.job_account_and_user_authFieldSpecified = value;
                }
            }
            
            public ON_OFF_TYPE all {
                get {
                    return this.allField;
                }
                set {
                    this.allField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool allSpecified {
                get {
                    return this.allFieldSpecified;
                }
                set {
                    this.allFieldSpecified = value;
                }
            }
        }
}
