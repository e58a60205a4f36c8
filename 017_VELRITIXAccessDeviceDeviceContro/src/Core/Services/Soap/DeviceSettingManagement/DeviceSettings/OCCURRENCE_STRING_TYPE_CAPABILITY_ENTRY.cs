#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY itemField;
        
        private int itemField1;
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY variable_type_string_capability {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public int max_occurrence {
            get {
                return this.itemField1;
            }
            set {
                this.itemField1 = value;
            }
        }
    }
}
#pragma warning restore 1591
