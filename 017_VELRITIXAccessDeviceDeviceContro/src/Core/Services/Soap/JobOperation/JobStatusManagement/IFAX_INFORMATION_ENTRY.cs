namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class IFAX_INFORMATION_ENTRY {
        private string addressField;
        
        private FAX_MODE_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private SCAN_RESOLUTION_TYPE[] send_resolutionField;
        
        private IFAX_IMAGE_FILE_FORMAT_TYPE file_formatField;
        
        private bool file_formatFieldSpecified;
        
        private SENDING_SIZE_TYPE file_sizeField;
        
        private bool file_sizeFieldSpecified;
        
        private SENDING_MODE_TYPE sending_modeField;
        
        private bool sending_modeFieldSpecified;
        
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        public FAX_MODE_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("send_resolution")]
        public SCAN_RESOLUTION_TYPE[] send_resolution {
            get {
                return this.send_resolutionField;
            }
            set {
                this.send_resolutionField = value;
            }
        }
        
        public IFAX_IMAGE_FILE_FORMAT_TYPE file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_formatSpecified {
            get {
                return this.file_formatFieldSpecified;
            }
            set {
                this.file_formatFieldSpecified = value;
            }
        }
        
        public SENDING_SIZE_TYPE file_size {
            get {
                return this.file_sizeField;
            }
            set {
                this.file_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_sizeSpecified {
            get {
                return this.file_sizeFieldSpecified;
            }
            set {
                this.file_sizeFieldSpecified = value;
            }
        }
        
        public SENDING_MODE_TYPE sending_mode {
            get {
                return this.sending_modeField;
            }
            set {
                this.sending_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_modeSpecified {
            get {
                return this.sending_modeFieldSpecified;
            }
            set {
                this.sending_modeFieldSpecified = value;
            }
        }
    }
}
