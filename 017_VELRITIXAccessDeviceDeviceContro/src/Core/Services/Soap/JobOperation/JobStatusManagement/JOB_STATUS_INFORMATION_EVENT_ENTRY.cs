namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class JOB_STATUS_INFORMATION_EVENT_ENTRY {
        private IDENTIFICATION_ENTRY identification_informationField;
        
        private JOB_STATUS_ENTRY job_statusField;
        
        private OPTIONAL_INFORMATION_STATUS_ENTRY optional_informationField;
        
        public IDENTIFICATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
        
        public JOB_STATUS_ENTRY job_status {
            get {
                return this.job_statusField;
            }
            set {
                this.job_statusField = value;
            }
        }
        
        public OPTIONAL_INFORMATION_STATUS_ENTRY optional_information {
            get {
                return this.optional_informationField;
            }
            set {
                this.optional_informationField = value;
            }
        }
    }
}
