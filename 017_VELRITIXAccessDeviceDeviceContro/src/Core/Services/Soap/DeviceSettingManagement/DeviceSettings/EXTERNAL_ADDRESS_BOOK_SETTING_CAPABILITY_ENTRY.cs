#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EXTERNAL_ADDRESS_BOOK_SETTING_CAPABILITY_ENTRY {
        
        private LDAP_DISPLAY_MODE_TYPE_CAPABILITY_ENTRY itemField;
        
        private EXTERNAL_ADDRESS_BOOK_SEARCH_CAPABILITY_ENTRY itemField1;
        
        private EXTERNAL_ADDRESS_BOOK_DETAIL_CAPABILITY_ENTRY itemField2;
        
        private int itemField3;
        
        public LDAP_DISPLAY_MODE_TYPE_CAPABILITY_ENTRY display_mode {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public EXTERNAL_ADDRESS_BOOK_SEARCH_CAPABILITY_ENTRY search_information_setting {
            get {
                return this.itemField1;
            }
            set {
                this.itemField1 = value;
            }
        }
        
        public EXTERNAL_ADDRESS_BOOK_DETAIL_CAPABILITY_ENTRY detail_information_setting {
            get {
                return this.itemField2;
            }
            set {
                this.itemField2 = value;
            }
        }
        
        public int max_occurrence {
            get {
                return this.itemField3;
            }
            set {
                this.itemField3 = value;
            }
        }
    }
}
#pragma warning restore 1591
