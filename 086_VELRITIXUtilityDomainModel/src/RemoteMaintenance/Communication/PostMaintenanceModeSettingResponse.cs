using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PostMaintenanceModeSettingResponse : GenericResponseType
    {

        private MAINTENANCE_MODE_ENTRY maintenance_modeField;

        private string rexidField;

        public MAINTENANCE_MODE_ENTRY maintenance_mode
        {
            get
            {
                return this.maintenance_modeField;
            }
            set
            {
                this.maintenance_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string rexid
        {
            get
            {
                return this.rexidField;
            }
            set
            {
                this.rexidField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("maintenance_mode", Namespace = "", IsNullable = false)]
    public class MAINTENANCE_MODE_ENTRY
    {

        private string device_idField;

        private MAINTENANCE_ACTION_TYPE actionField;

        private MAINTENANCE_RESTART_TYPE restart_modeField;

        private bool restart_modeFieldSpecified;

        private MAINTENANCE_DATA_ENTRY[] maintenance_dataField;

        private MAINTENANCE_TEMPLATE_ENTRY[] maintenance_templateField;

        public string device_id
        {
            get
            {
                return this.device_idField;
            }
            set
            {
                this.device_idField = value;
            }
        }

        public MAINTENANCE_ACTION_TYPE action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }

        public MAINTENANCE_RESTART_TYPE restart_mode
        {
            get
            {
                return this.restart_modeField;
            }
            set
            {
                this.restart_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool restart_modeSpecified
        {
            get
            {
                return this.restart_modeFieldSpecified;
            }
            set
            {
                this.restart_modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("maintenance_data")]
        public MAINTENANCE_DATA_ENTRY[] maintenance_data
        {
            get
            {
                return this.maintenance_dataField;
            }
            set
            {
                this.maintenance_dataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("maintenance_template")]
        public MAINTENANCE_TEMPLATE_ENTRY[] maintenance_template
        {
            get
            {
                return this.maintenance_templateField;
            }
            set
            {
                this.maintenance_templateField = value;
            }
        }
    }
}
