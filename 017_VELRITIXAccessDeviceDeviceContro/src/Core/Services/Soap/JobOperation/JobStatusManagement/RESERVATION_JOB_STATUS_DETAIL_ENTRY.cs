namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class RESERVATION_JOB_STATUS_DETAIL_ENTRY {
        private System.DateTime reservation_startField;
        
        private RESERVATION_TYPE reservation_typeField;
        
        private bool reservation_typeFieldSpecified;
        
        private DESTINATION_ENTRY receive_informationField;
        
        private DESTINATION_ENTRY[] destination_infomationField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime reservation_start {
            get {
                return this.reservation_startField;
            }
            set {
                this.reservation_startField = value;
            }
        }
        
        public RESERVATION_TYPE reservation_type {
            get {
                return this.reservation_typeField;
            }
            set {
                this.reservation_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservation_typeSpecified {
            get {
                return this.reservation_typeFieldSpecified;
            }
            set {
                this.reservation_typeFieldSpecified = value;
            }
        }
        
        public DESTINATION_ENTRY receive_information {
            get {
                return this.receive_informationField;
            }
            set {
                this.receive_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("destination_infomation")]
        public DESTINATION_ENTRY[] destination_infomation {
            get {
                return this.destination_infomationField;
            }
            set {
                this.destination_infomationField = value;
            }
        }
    }
}
