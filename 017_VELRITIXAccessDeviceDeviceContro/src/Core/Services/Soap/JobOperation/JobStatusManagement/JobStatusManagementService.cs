namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class search_reservation_job_status_information_by_job_idResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private RESERVATION_JOB_STATUS_ENTRY jobField;
        
        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public RESERVATION_JOB_STATUS_ENTRY job_status {
            get {
                return this.jobField;
            }
            set {
                this.jobField = value;
            }
        }
    }
   
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management", IsNullable=false)]
    public class cancel_jobRequest {
        
        private uint job_idField;
        
        /// <remarks/>
        public uint job_id {
            get {
                return this.job_idField;
            }
            set {
                this.job_idField = value;
            }
        }
    }
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class cancel_jobResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management", IsNullable=false)]
    public class execute_reservation_jobRequest {
        
        private uint job_idField;
        
        /// <remarks/>
        public uint job_id {
            get {
                return this.job_idField;
            }
            set {
                this.job_idField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class execute_reservation_jobResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management", IsNullable=false)]
    public class get_sending_addressRequest {
        
        private uint job_idField;
        
        /// <remarks/>
        public uint job_id {
            get {
                return this.job_idField;
            }
            set {
                this.job_idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class get_sending_addressResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private SENDING_ADDRESS_ENTRY[] address_informationField;
        
        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("address_information")]
        public SENDING_ADDRESS_ENTRY[] address_information {
            get {
                return this.address_informationField;
            }
            set {
                this.address_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management", IsNullable=false)]
    public class change_sending_addressRequest {
        
        private uint job_idField;
        
        private SENDING_ADDRESS_ENTRY[] address_informationField;
        
        /// <remarks/>
        public uint job_id {
            get {
                return this.job_idField;
            }
            set {
                this.job_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("address_information")]
        public SENDING_ADDRESS_ENTRY[] address_information {
            get {
                return this.address_informationField;
            }
            set {
                this.address_informationField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class change_sending_addressResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management", IsNullable=false)]
    public class change_number_of_copiesRequest {
        
        private uint job_idField;
        
        private int copiesField;
        
        /// <remarks/>
        public uint job_id {
            get {
                return this.job_idField;
            }
            set {
                this.job_idField = value;
            }
        }
        
        /// <remarks/>
        public int copies {
            get {
                return this.copiesField;
            }
            set {
                this.copiesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class change_number_of_copiesResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management", IsNullable=false)]
    public class increase_job_priorityRequest {
        
        private uint job_idField;
        
        /// <remarks/>
        public uint job_id {
            get {
                return this.job_idField;
            }
            set {
                this.job_idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class increase_job_priorityResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management", IsNullable=false)]
    public class interrupt_print_jobRequest {
        
        private uint job_idField;
        
        /// <remarks/>
        public uint job_id {
            get {
                return this.job_idField;
            }
            set {
                this.job_idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class interrupt_print_jobResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management", IsNullable=false)]
    public class job_status_informationEvent {
        
        private JOB_STATUS_INFORMATION_EVENT_ENTRY informationField;
        
        /// <remarks/>
        public JOB_STATUS_INFORMATION_EVENT_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class delete_destination_historyRequest {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public class delete_destination_historyResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
