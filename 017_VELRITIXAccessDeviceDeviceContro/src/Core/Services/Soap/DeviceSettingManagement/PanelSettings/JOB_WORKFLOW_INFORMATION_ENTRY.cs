#pragma warning disable CS1591
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_WORKFLOW_INFORMATION_ENTRY {
        
        private COMMON_WORKFLOW_INFORMATION_ENTRY common_workflow_settingsField;
        
        private COPY_WORKFLOW_INFORMATION_ENTRY copy_workflow_settingsField;
        
        private SEND_WORKFLOW_INFORMATION_ENTRY send_workflow_settingsField;
        
        private FAX_WORKFLOW_INFORMATION_ENTRY fax_workflow_settingsField;
        
        private EXT_SEND_WORKFLOW_INFORMATION_ENTRY ext_send_workflow_settingsField;
        
        private BOX_STORED_WORKFLOW_INFORMATION_ENTRY box_stored_workflow_settingsField;
        
        private BOX_PRINT_WORKFLOW_INFORMATION_ENTRY box_print_workflow_settingsField;
        
        private BOX_SEND_WORKFLOW_INFORMATION_ENTRY box_send_workflow_settingsField;

        public COMMON_WORKFLOW_INFORMATION_ENTRY common_workflow_settings {
            get {
                return this.common_workflow_settingsField;
            }
            set {
                this.common_workflow_settingsField = value;
            }
        }
        
        public COPY_WORKFLOW_INFORMATION_ENTRY copy_workflow_settings {
            get {
                return this.copy_workflow_settingsField;
            }
            set {
                this.copy_workflow_settingsField = value;
            }
        }
        
        public SEND_WORKFLOW_INFORMATION_ENTRY send_workflow_settings {
            get {
                return this.send_workflow_settingsField;
            }
            set {
                this.send_workflow_settingsField = value;
            }
        }
        
        public FAX_WORKFLOW_INFORMATION_ENTRY fax_workflow_settings {
            get {
                return this.fax_workflow_settingsField;
            }
            set {
                this.fax_workflow_settingsField = value;
            }
        }
        
        public EXT_SEND_WORKFLOW_INFORMATION_ENTRY ext_send_workflow_settings {
            get {
                return this.ext_send_workflow_settingsField;
            }
            set {
                this.ext_send_workflow_settingsField = value;
            }
        }
        
        public BOX_STORED_WORKFLOW_INFORMATION_ENTRY box_stored_workflow_settings {
            get {
                return this.box_stored_workflow_settingsField;
            }
            set {
                this.box_stored_workflow_settingsField = value;
            }
        }
        
        public BOX_PRINT_WORKFLOW_INFORMATION_ENTRY box_print_workflow_settings {
            get {
                return this.box_print_workflow_settingsField;
            }
            set {
                this.box_print_workflow_settingsField = value;
            }
        }
        
        public BOX_SEND_WORKFLOW_INFORMATION_ENTRY box_send_workflow_settings {
            get {
                return this.box_send_workflow_settingsField;
            }
            set {
                this.box_send_workflow_settingsField = value;
            }
        }
    }
}
#pragma warning restore CS1591
