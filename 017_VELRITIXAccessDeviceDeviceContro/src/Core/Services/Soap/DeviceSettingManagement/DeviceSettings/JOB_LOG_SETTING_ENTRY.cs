using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class JOB_LOG_SETTING_ENTRY {
        
        private ON_OFF_TYPE job_log_sendingField;
        
        private bool job_log_sendingFieldSpecified;
        
        private int maximum_number_of_job_logField;
        
        private bool maximum_number_of_job_logFieldSpecified;
        
        private string subjectField;
        
        private JOB_LOG_DESTINATION_ENTRY destinationField;
        
        private JOB_LOG_DISPLAY_MODE_TYPE displya_modeField;
        
        private bool displya_modeFieldSpecified;
        
        private SENDING_LOG_INFORMATION_SWITCH_TYPE sending_log_information_switchField;
        
        private bool sending_log_information_switchFieldSpecified;
        
        /// <remarks/>
        public ON_OFF_TYPE job_log_sending {
            get {
                return this.job_log_sendingField;
            }
            set {
                this.job_log_sendingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_log_sendingSpecified {
            get {
                return this.job_log_sendingFieldSpecified;
            }
            set {
                this.job_log_sendingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maximum_number_of_job_log {
            get {
                return this.maximum_number_of_job_logField;
            }
            set {
                this.maximum_number_of_job_logField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maximum_number_of_job_logSpecified {
            get {
                return this.maximum_number_of_job_logFieldSpecified;
            }
            set {
                this.maximum_number_of_job_logFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        /// <remarks/>
        public JOB_LOG_DESTINATION_ENTRY destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        /// <remarks/>
        public JOB_LOG_DISPLAY_MODE_TYPE displya_mode {
            get {
                return this.displya_modeField;
            }
            set {
                this.displya_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool displya_modeSpecified {
            get {
                return this.displya_modeFieldSpecified;
            }
            set {
                this.displya_modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SENDING_LOG_INFORMATION_SWITCH_TYPE sending_log_information_switch {
            get {
                return this.sending_log_information_switchField;
            }
            set {
                this.sending_log_information_switchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_log_information_switchSpecified {
            get {
                return this.sending_log_information_switchFieldSpecified;
            }
            set {
                this.sending_log_information_switchFieldSpecified = value;
            }
        }
    }
}
