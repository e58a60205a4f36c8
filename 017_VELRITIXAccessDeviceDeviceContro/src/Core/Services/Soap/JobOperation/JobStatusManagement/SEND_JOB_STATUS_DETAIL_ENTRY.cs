namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class SEND_JOB_STATUS_DETAIL_ENTRY {
        private COLOR_MODE_TYPE scan_color_modeField;
        
        private bool scan_color_modeFieldSpecified;
        
        private DESTINATION_ENTRY receive_informationField;
        
        private DESTINATION_ENTRY[] destination_infomationField;
        
        public COLOR_MODE_TYPE scan_color_mode {
            get {
                return this.scan_color_modeField;
            }
            set {
                this.scan_color_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scan_color_modeSpecified {
            get {
                return this.scan_color_modeFieldSpecified;
            }
            set {
                this.scan_color_modeFieldSpecified = value;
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
