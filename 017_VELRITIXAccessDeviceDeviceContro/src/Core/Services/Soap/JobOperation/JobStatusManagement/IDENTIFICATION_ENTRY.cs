namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class IDENTIFICATION_ENTRY {
        private string serial_numberField;
        
        private uint job_numberField;
        
        private uint job_idField;
        
        private JOB_TYPE_ENTRY[] job_typeField;
        
        private string job_nameField;
        
        private string account_nameField;
        
        private string job_status_filter_idField;
        
        private string job_reference_idField;
        
        private int operation_idField;
        
        private bool operation_idFieldSpecified;
        
        public string serial_number {
            get {
                return this.serial_numberField;
            }
            set {
                this.serial_numberField = value;
            }
        }
        
        public uint job_number {
            get {
                return this.job_numberField;
            }
            set {
                this.job_numberField = value;
            }
        }
        
        public uint job_id {
            get {
                return this.job_idField;
            }
            set {
                this.job_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job_type")]
        public JOB_TYPE_ENTRY[] job_type {
            get {
                return this.job_typeField;
            }
            set {
                this.job_typeField = value;
            }
        }
        
        public string job_name {
            get {
                return this.job_nameField;
            }
            set {
                this.job_nameField = value;
            }
        }
        
        public string account_name {
            get {
                return this.account_nameField;
            }
            set {
                this.account_nameField = value;
            }
        }
        
        public string job_status_filter_id {
            get {
                return this.job_status_filter_idField;
            }
            set {
                this.job_status_filter_idField = value;
            }
        }
        
        public string job_reference_id {
            get {
                return this.job_reference_idField;
            }
            set {
                this.job_reference_idField = value;
            }
        }
        
        public int operation_id {
            get {
                return this.operation_idField;
            }
            set {
                this.operation_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool operation_idSpecified {
            get {
                return this.operation_idFieldSpecified;
            }
            set {
                this.operation_idFieldSpecified = value;
            }
        }
    }
}
