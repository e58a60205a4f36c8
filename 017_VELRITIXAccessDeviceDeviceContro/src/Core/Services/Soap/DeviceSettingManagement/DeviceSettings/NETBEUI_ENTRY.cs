namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class NETBEUI_ENTRY
    {
        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private string workgroupField;

        private string commentField;

        private ON_OFF_TYPE browse_masterField;

        private bool browse_masterFieldSpecified;

        private string workgroup_for_wirelessField;

        private AVAILABLE_NETWORK_TYPE[] available_networkField;

        private ON_OFF_TYPE smbv1_settingField;

        private bool smbv1_settingFieldSpecified;

        private ON_OFF_TYPE smb_server_protocol_modeField;

        private bool smb_server_protocol_modeFieldSpecified;

        private AUTH_MODE_TYPE authentication_modeField;

        private bool authentication_modeFieldSpecified;

        private ON_OFF_TYPE signing_modeField;

        private bool signing_modeFieldSpecified;

        private ON_OFF_TYPE encryption_modeField;

        private bool encryption_modeFieldSpecified;

        private AUTHENTICATION_TYPE authentication_typeField;

        private bool authentication_typeFieldSpecified;

        private ON_OFF_TYPE fallbackField;

        private bool fallbackFieldSpecified;

        private string domain_nameField;

        private string host_nameField;

        private string user_nameField;

        private string passwordField;

        public ON_OFF_TYPE protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified
        {
            get
            {
                return this.protocol_modeFieldSpecified;
            }
            set
            {
                this.protocol_modeFieldSpecified = value;
            }
        }

        public string workgroup
        {
            get
            {
                return this.workgroupField;
            }
            set
            {
                this.workgroupField = value;
            }
        }

        public string comment
        {
            get
            {
                return this.commentField;
            }
            set
            {
                this.commentField = value;
            }
        }

        public ON_OFF_TYPE browse_master
        {
            get
            {
                return this.browse_masterField;
            }
            set
            {
                this.browse_masterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool browse_masterSpecified
        {
            get
            {
                return this.browse_masterFieldSpecified;
            }
            set
            {
                this.browse_masterFieldSpecified = value;
            }
        }

        public string workgroup_for_wireless
        {
            get
            {
                return this.workgroup_for_wirelessField;
            }
            set
            {
                this.workgroup_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("available_network")]
        public AVAILABLE_NETWORK_TYPE[] available_network
        {
            get
            {
                return this.available_networkField;
            }
            set
            {
                this.available_networkField = value;
            }
        }

        public ON_OFF_TYPE smbv1_setting
        {
            get
            {
                return this.smbv1_settingField;
            }
            set
            {
                this.smbv1_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smbv1_settingSpecified
        {
            get
            {
                return this.smbv1_settingFieldSpecified;
            }
            set
            {
                this.smbv1_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE smb_server_protocol_mode
        {
            get
            {
                return this.smb_server_protocol_modeField;
            }
            set
            {
                this.smb_server_protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smb_server_protocol_modeSpecified
        {
            get
            {
                return this.smb_server_protocol_modeFieldSpecified;
            }
            set
            {
                this.smb_server_protocol_modeFieldSpecified = value;
            }
        }

        public AUTH_MODE_TYPE authentication_mode
        {
            get
            {
                return this.authentication_modeField;
            }
            set
            {
                this.authentication_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified
        {
            get
            {
                return this.authentication_modeFieldSpecified;
            }
            set
            {
                this.authentication_modeFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE signing_mode
        {
            get
            {
                return this.signing_modeField;
            }
            set
            {
                this.signing_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signing_modeSpecified
        {
            get
            {
                return this.signing_modeFieldSpecified;
            }
            set
            {
                this.signing_modeFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE encryption_mode
        {
            get
            {
                return this.encryption_modeField;
            }
            set
            {
                this.encryption_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_modeSpecified
        {
            get
            {
                return this.encryption_modeFieldSpecified;
            }
            set
            {
                this.encryption_modeFieldSpecified = value;
            }
        }

        public AUTHENTICATION_TYPE authentication_type
        {
            get
            {
                return this.authentication_typeField;
            }
            set
            {
                this.authentication_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_typeSpecified
        {
            get
            {
                return this.authentication_typeFieldSpecified;
            }
            set
            {
                this.authentication_typeFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE fallback
        {
            get
            {
                return this.fallbackField;
            }
            set
            {
                this.fallbackField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fallbackSpecified
        {
            get
            {
                return this.fallbackFieldSpecified;
            }
            set
            {
                this.fallbackFieldSpecified = value;
            }
        }

        public string domain_name
        {
            get
            {
                return this.domain_nameField;
            }
            set
            {
                this.domain_nameField = value;
            }
        }

        public string host_name
        {
            get
            {
                return this.host_nameField;
            }
            set
            {
                this.host_nameField = value;
            }
        }

        public string user_name
        {
            get
            {
                return this.user_nameField;
            }
            set
            {
                this.user_nameField = value;
            }
        }

        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }
    }
}
