namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class RESERVATION_JOB_STATUS_ENTRY {
        private JOB_STATUS_COMMON_ENTRY commonField;
        
        private RESERVATION_JOB_STATUS_DETAIL_ENTRY detailField;
        
        public JOB_STATUS_COMMON_ENTRY common {
            get {
                return this.commonField;
            }
            set {
                this.commonField = value;
            }
        }
        
        public RESERVATION_JOB_STATUS_DETAIL_ENTRY detail {
            get {
                return this.detailField;
            }
            set {
                this.detailField = value;
            }
        }
    }
}
