namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class JOB_STATUS_COMMON_ENTRY {
        private uint job_numberField;
        
        private uint job_idField;
        
        private JOB_KIND_TYPE job_kindField;
        
        private string job_nameField;
        
        private JOB_STATUS_TYPE statusField;
        
        private bool statusFieldSpecified;
        
        private DATE_TIME_ENTRY start_timeField;
        
        private string account_nameField;
        
        private string account_codeField;
        
        private int pagesField;
        
        private bool pagesFieldSpecified;
        
        private string user_nameField;
        
        private JOB_PRIORITY_TYPE priorityField;
        
        private bool priorityFieldSpecified;
        
        private JOB_STATUS_DETAIL_TYPE job_status_detailField;
        
        private bool job_status_detailFieldSpecified;
        
        private string job_status_filter_idField;
        
        private string job_reference_idField;
        
        private string login_idField;
        
        private string domain_nameField;
        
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
        
        public JOB_KIND_TYPE job_kind {
            get {
                return this.job_kindField;
            }
            set {
                this.job_kindField = value;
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
        
        public JOB_STATUS_TYPE status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        public DATE_TIME_ENTRY start_time {
            get {
                return this.start_timeField;
            }
            set {
                this.start_timeField = value;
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
        
        public string account_code {
            get {
                return this.account_codeField;
            }
            set {
                this.account_codeField = value;
            }
        }
        
        public int pages {
            get {
                return this.pagesField;
            }
            set {
                this.pagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pagesSpecified {
            get {
                return this.pagesFieldSpecified;
            }
            set {
                this.pagesFieldSpecified = value;
            }
        }
        
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        public JOB_PRIORITY_TYPE priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prioritySpecified {
            get {
                return this.priorityFieldSpecified;
            }
            set {
                this.priorityFieldSpecified = value;
            }
        }
        
        public JOB_STATUS_DETAIL_TYPE job_status_detail {
            get {
                return this.job_status_detailField;
            }
            set {
                this.job_status_detailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_status_detailSpecified {
            get {
                return this.job_status_detailFieldSpecified;
            }
            set {
                this.job_status_detailFieldSpecified = value;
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
        
        public string login_id {
            get {
                return this.login_idField;
            }
            set {
                this.login_idField = value;
            }
        }
        
        public string domain_name {
            get {
                return this.domain_nameField;
            }
            set {
                this.domain_nameField = value;
            }
        }
    }
}
