using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class XMPP_REQUEST_ENTRY : GenericRequestType
    {

        private DISCOVERY_SETTING_ENTRY[] discovery_settingField;

        private PANEL_SCREEN_ENTRY panel_screenField;

        private string device_idField;

        private DIGITAL_NOTE_ENTRY digital_noteField;

        private REPORT_ENTRY[] reportField;

        private DEVICE_ENTRY deviceField;

        private AGENT_ENTRY agentField;

        private string rexidField;

        [System.Xml.Serialization.XmlElementAttribute("discovery_setting")]
        public DISCOVERY_SETTING_ENTRY[] discovery_setting
        {
            get
            {
                return this.discovery_settingField;
            }
            set
            {
                this.discovery_settingField = value;
            }
        }

        public PANEL_SCREEN_ENTRY panel_screen
        {
            get
            {
                return this.panel_screenField;
            }
            set
            {
                this.panel_screenField = value;
            }
        }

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

        public DIGITAL_NOTE_ENTRY digital_note
        {
            get
            {
                return this.digital_noteField;
            }
            set
            {
                this.digital_noteField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("report")]
        public REPORT_ENTRY[] report
        {
            get
            {
                return this.reportField;
            }
            set
            {
                this.reportField = value;
            }
        }

        public DEVICE_ENTRY device
        {
            get
            {
                return this.deviceField;
            }
            set
            {
                this.deviceField = value;
            }
        }

        public AGENT_ENTRY agent
        {
            get
            {
                return this.agentField;
            }
            set
            {
                this.agentField = value;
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
}
