#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EXTERNAL_ADDRESS_BOOK_SEARCH_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY itemField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY itemField1;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY itemField2;
        
        private SEND_DESTINATION_TYPE_CAPABILITY_ENTRY itemField3;
        
        private int itemField4;
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY item_name {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY ldap_parameter {
            get {
                return this.itemField1;
            }
            set {
                this.itemField1 = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY search_result {
            get {
                return this.itemField2;
            }
            set {
                this.itemField2 = value;
            }
        }
        
        public SEND_DESTINATION_TYPE_CAPABILITY_ENTRY send_type {
            get {
                return this.itemField3;
            }
            set {
                this.itemField3 = value;
            }
        }
        
        public int max_occurrence {
            get {
                return this.itemField4;
            }
            set {
                this.itemField4 = value;
            }
        }
    }
}
#pragma warning restore 1591
