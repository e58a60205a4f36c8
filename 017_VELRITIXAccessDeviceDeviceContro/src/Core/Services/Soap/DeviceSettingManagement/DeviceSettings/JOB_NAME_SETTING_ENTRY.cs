namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class JOB_NAME_SETTING_ENTRY {
        
        private string job_nameField;
        
        private JOB_ADD_INFORMATION_TYPE job_add_informationField;
        
        private bool job_add_informationFieldSpecified;
        
        public string job_name {
            get {
                return this.job_nameField;
            }
            set {
                this.job_nameField = value;
            }
        }
        
        public JOB_ADD_INFORMATION_TYPE job_add_information {
            get {
                return this.job_add_informationField;
            }
            set {
                this.job_add_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_add_informationSpecified {
            get {
                return this.job_add_informationFieldSpecified;
            }
            set {
                this.job_add_informationFieldSpecified = value;
            }
        }
    }
}
