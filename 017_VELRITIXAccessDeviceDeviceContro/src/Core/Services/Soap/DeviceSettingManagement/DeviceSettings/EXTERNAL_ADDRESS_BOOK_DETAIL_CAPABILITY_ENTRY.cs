#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EXTERNAL_ADDRESS_BOOK_DETAIL_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY itemField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY itemField1;
        
        private int itemField2;
        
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
        
        public int max_occurrence {
            get {
                return this.itemField2;
            }
            set {
                this.itemField2 = value;
            }
        }
    }
}
#pragma warning restore 1591
