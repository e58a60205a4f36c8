namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class STORE_JOB_STATUS_DETAIL_ENTRY {
        private BOX_KIND_TYPE box_typeField;
        
        private bool box_typeFieldSpecified;
        
        private COLOR_MODE_TYPE scan_color_modeField;
        
        private bool scan_color_modeFieldSpecified;
        
        private DESTINATION_ENTRY receive_informationField;
        
        public BOX_KIND_TYPE box_type {
            get {
                return this.box_typeField;
            }
            set {
                this.box_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_typeSpecified {
            get {
                return this.box_typeFieldSpecified;
            }
            set {
                this.box_typeFieldSpecified = value;
            }
        }
        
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
    }
}
