namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class FORWARD_ERROR_INFORMATION_ENTRY {
        
        private FORWARD_NAME_INFORMATION_ENTRY name_informationField;
        
        private RESULT_CODE_TYPE resultField;
        
        public FORWARD_NAME_INFORMATION_ENTRY name_information {
            get {
                return this.name_informationField;
            }
            set {
                this.name_informationField = value;
            }
        }
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
