namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class JOB_CHILD_ELEMENT_SMB_ENTRY
    {
        private string server_nameField;
        private string file_pathField;
        private int port_numberField;
        private bool port_numberFieldSpecified;
        private string login_nameField;
        private string login_passwordField;
        public string server_name
        {
            get
            {
                return this.server_nameField;
            }
            set
            {
                this.server_nameField = value;
            }
        }
        public string file_path
        {
            get
            {
                return this.file_pathField;
            }
            set
            {
                this.file_pathField = value;
            }
        }
        public int port_number
        {
            get
            {
                return this.port_numberField;
            }
            set
            {
                this.port_numberField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get
            {
                return this.port_numberFieldSpecified;
            }
            set
            {
                this.port_numberFieldSpecified = value;
            }
        }
        public string login_name
        {
            get
            {
                return this.login_nameField;
            }
            set
            {
                this.login_nameField = value;
            }
        }
        public string login_password
        {
            get
            {
                return this.login_passwordField;
            }
            set
            {
                this.login_passwordField = value;
            }
        }
    }
}
