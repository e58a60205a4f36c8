using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class REPORT_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY fax_sending_administration_report_settingField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY fax_receiving_administration_report_settingField;
        
        private SENDING_RESULT_REPORT_SETTING_CAPABILITY_ENTRY sending_result_report_settingField;
        
        private RECEIVING_RESULT_REPORT_SETTING_CAPABILITY_ENTRY receiving_result_report_settingField;
        
        private JOB_END_REPORT_SETTING_CAPABILITY_ENTRY job_end_report_settingField;
        
        private MAINTENANCE_MAIL_SETTING_CAPABILITY_ENTRY maintenance_mail_settingField;
        
        private REPORT_MAIL_SETTING_CAPABILITY_ENTRY report_mail_settingField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY fax_sending_administration_report_setting {
            get {
                return this.fax_sending_administration_report_settingField;
            }
            set {
                this.fax_sending_administration_report_settingField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY fax_receiving_administration_report_setting {
            get {
                return this.fax_receiving_administration_report_settingField;
            }
            set {
                this.fax_receiving_administration_report_settingField = value;
            }
        }
        
        public SENDING_RESULT_REPORT_SETTING_CAPABILITY_ENTRY sending_result_report_setting {
            get {
                return this.sending_result_report_settingField;
            }
            set {
                this.sending_result_report_settingField = value;
            }
        }
        
        public RECEIVING_RESULT_REPORT_SETTING_CAPABILITY_ENTRY receiving_result_report_setting {
            get {
                return this.receiving_result_report_settingField;
            }
            set {
                this.receiving_result_report_settingField = value;
            }
        }
        
        public JOB_END_REPORT_SETTING_CAPABILITY_ENTRY job_end_report_setting {
            get {
                return this.job_end_report_settingField;
            }
            set {
                this.job_end_report_settingField = value;
            }
        }
        
        public MAINTENANCE_MAIL_SETTING_CAPABILITY_ENTRY maintenance_mail_setting {
            get {
                return this.maintenance_mail_settingField;
            }
            set {
                this.maintenance_mail_settingField = value;
            }
        }
        
        public REPORT_MAIL_SETTING_CAPABILITY_ENTRY report_mail_setting {
            get {
                return this.report_mail_settingField;
            }
            set {
                this.report_mail_settingField = value;
            }
        }
    }
}
