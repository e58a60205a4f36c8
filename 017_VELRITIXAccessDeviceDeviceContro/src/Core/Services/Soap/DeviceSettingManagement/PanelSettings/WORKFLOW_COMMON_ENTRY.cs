#pragma warning disable CS1591
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class WORKFLOW_COMMON_ENTRY {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private WORKFLOW_TYPE workflow_typeField;
        
        private bool workflow_typeFieldSpecified;
        
        private WORKFLOW_LIST_DISPLAY_TYPE display_typeField;
        
        private bool display_typeFieldSpecified;
        
        private string workflow_nameField;
        
        private string owner_nameField;
        
        private OWNER_TYPE owner_typeField;
        
        private bool owner_typeFieldSpecified;
        
        private WORKFLOW_PERMISSION_SETTING_TYPE published_settingField;
        
        private bool published_settingFieldSpecified;
        
        private DATA_RETENTION_TYPE data_retention_typeField;
        
        private bool data_retention_typeFieldSpecified;
        
        private JOB_TYPE job_typeField;
        
        private bool job_typeFieldSpecified;

        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        public WORKFLOW_TYPE workflow_type {
            get {
                return this.workflow_typeField;
            }
            set {
                this.workflow_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool workflow_typeSpecified {
            get {
                return this.workflow_typeFieldSpecified;
            }
            set {
                this.workflow_typeFieldSpecified = value;
            }
        }
        
        public WORKFLOW_LIST_DISPLAY_TYPE display_type {
            get {
                return this.display_typeField;
            }
            set {
                this.display_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_typeSpecified {
            get {
                return this.display_typeFieldSpecified;
            }
            set {
                this.display_typeFieldSpecified = value;
            }
        }
        
        public string workflow_name {
            get {
                return this.workflow_nameField;
            }
            set {
                this.workflow_nameField = value;
            }
        }
        
        public string owner_name {
            get {
                return this.owner_nameField;
            }
            set {
                this.owner_nameField = value;
            }
        }
        
        public OWNER_TYPE owner_type {
            get {
                return this.owner_typeField;
            }
            set {
                this.owner_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool owner_typeSpecified {
            get {
                return this.owner_typeFieldSpecified;
            }
            set {
                this.owner_typeFieldSpecified = value;
            }
        }
        
        public WORKFLOW_PERMISSION_SETTING_TYPE published_setting {
            get {
                return this.published_settingField;
            }
            set {
                this.published_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool published_settingSpecified {
            get {
                return this.published_settingFieldSpecified;
            }
            set {
                this.published_settingFieldSpecified = value;
            }
        }
        
        public DATA_RETENTION_TYPE data_retention_type {
            get {
                return this.data_retention_typeField;
            }
            set {
                this.data_retention_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool data_retention_typeSpecified {
            get {
                return this.data_retention_typeFieldSpecified;
            }
            set {
                this.data_retention_typeFieldSpecified = value;
            }
        }
        
        public JOB_TYPE job_type {
            get {
                return this.job_typeField;
            }
            set {
                this.job_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_typeSpecified {
            get {
                return this.job_typeFieldSpecified;
            }
            set {
                this.job_typeFieldSpecified = value;
            }
        }
    }
}
#pragma warning restore CS1591
