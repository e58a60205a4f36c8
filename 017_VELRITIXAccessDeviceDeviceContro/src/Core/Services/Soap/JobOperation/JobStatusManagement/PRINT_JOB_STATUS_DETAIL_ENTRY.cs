namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class PRINT_JOB_STATUS_DETAIL_ENTRY {
        private COLOR_MODE_TYPE print_color_modeField;
        
        private bool print_color_modeFieldSpecified;
        
        private int complete_copiesField;
        
        private bool complete_copiesFieldSpecified;
        
        private int copiesField;
        
        private bool copiesFieldSpecified;
        
        private int complete_pagesField;
        
        private bool complete_pagesFieldSpecified;
        
        private DESTINATION_ENTRY[] receive_informationField;
        
        public COLOR_MODE_TYPE print_color_mode {
            get {
                return this.print_color_modeField;
            }
            set {
                this.print_color_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_color_modeSpecified {
            get {
                return this.print_color_modeFieldSpecified;
            }
            set {
                this.print_color_modeFieldSpecified = value;
            }
        }
        
        public int complete_copies {
            get {
                return this.complete_copiesField;
            }
            set {
                this.complete_copiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool complete_copiesSpecified {
            get {
                return this.complete_copiesFieldSpecified;
            }
            set {
                this.complete_copiesFieldSpecified = value;
            }
        }
        
        public int copies {
            get {
                return this.copiesField;
            }
            set {
                this.copiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copiesSpecified {
            get {
                return this.copiesFieldSpecified;
            }
            set {
                this.copiesFieldSpecified = value;
            }
        }
        
        public int complete_pages {
            get {
                return this.complete_pagesField;
            }
            set {
                this.complete_pagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool complete_pagesSpecified {
            get {
                return this.complete_pagesFieldSpecified;
            }
            set {
                this.complete_pagesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("receive_information")]
        public DESTINATION_ENTRY[] receive_information {
            get {
                return this.receive_informationField;
            }
            set {
                this.receive_informationField = value;
            }
        }
    }
}
