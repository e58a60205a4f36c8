namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
    public class get_job_setting_capabilityRequest {
        
        private JOB_SETTING_ENTRY_TYPE typeField;

        public JOB_SETTING_ENTRY_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class get_job_setting_capabilityResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private JOB_SETTING_CAPABILITY_ENTRY informationField;

        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public JOB_SETTING_CAPABILITY_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
}
