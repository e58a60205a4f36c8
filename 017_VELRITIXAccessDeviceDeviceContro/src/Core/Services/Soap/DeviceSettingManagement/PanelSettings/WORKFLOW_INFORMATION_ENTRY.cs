#pragma warning disable CS1591
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class WORKFLOW_INFORMATION_ENTRY {
        
        private string passwordField;
        
        private WORKFLOW_COMMON_ENTRY commonField;
        
        private JOB_WORKFLOW_INFORMATION_ENTRY job_workflow_settingsField;

        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public WORKFLOW_COMMON_ENTRY common {
            get {
                return this.commonField;
            }
            set {
                this.commonField = value;
            }
        }
        
        public JOB_WORKFLOW_INFORMATION_ENTRY job_workflow_settings {
            get {
                return this.job_workflow_settingsField;
            }
            set {
                this.job_workflow_settingsField = value;
            }
        }
    }
}
#pragma warning restore CS1591
