namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class NETWARE_ENTRY
    {
        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private ON_OFF_TYPE bindery_modeField;

        private bool bindery_modeFieldSpecified;

        private NETWARE_FRAME_TYPE frame_typeField;

        private bool frame_typeFieldSpecified;

        private string file_serverField;

        private string nds_treeField;

        private string nds_contextField;

        private ON_OFF_TYPE print_server_modeField;

        private bool print_server_modeFieldSpecified;

        private string print_server_nameField;

        private int queue_polling_intervalField;

        private bool queue_polling_intervalFieldSpecified;

        private string passwordField;

        private ON_OFF_TYPE remote_printer_modeField;

        private bool remote_printer_modeFieldSpecified;

        private string remote_printer_nameField;

        private int job_timeoutField;

        private bool job_timeoutFieldSpecified;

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

        public ON_OFF_TYPE bindery_mode
        {
            get
            {
                return this.bindery_modeField;
            }
            set
            {
                this.bindery_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bindery_modeSpecified
        {
            get
            {
                return this.bindery_modeFieldSpecified;
            }
            set
            {
                this.bindery_modeFieldSpecified = value;
            }
        }

        public NETWARE_FRAME_TYPE frame_type
        {
            get
            {
                return this.frame_typeField;
            }
            set
            {
                this.frame_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool frame_typeSpecified
        {
            get
            {
                return this.frame_typeFieldSpecified;
            }
            set
            {
                this.frame_typeFieldSpecified = value;
            }
        }

        public string file_server
        {
            get
            {
                return this.file_serverField;
            }
            set
            {
                this.file_serverField = value;
            }
        }

        public string nds_tree
        {
            get
            {
                return this.nds_treeField;
            }
            set
            {
                this.nds_treeField = value;
            }
        }

        public string nds_context
        {
            get
            {
                return this.nds_contextField;
            }
            set
            {
                this.nds_contextField = value;
            }
        }

        public ON_OFF_TYPE print_server_mode
        {
            get
            {
                return this.print_server_modeField;
            }
            set
            {
                this.print_server_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_server_modeSpecified
        {
            get
            {
                return this.print_server_modeFieldSpecified;
            }
            set
            {
                this.print_server_modeFieldSpecified = value;
            }
        }

        public string print_server_name
        {
            get
            {
                return this.print_server_nameField;
            }
            set
            {
                this.print_server_nameField = value;
            }
        }

        public int queue_polling_interval
        {
            get
            {
                return this.queue_polling_intervalField;
            }
            set
            {
                this.queue_polling_intervalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool queue_polling_intervalSpecified
        {
            get
            {
                return this.queue_polling_intervalFieldSpecified;
            }
            set
            {
                this.queue_polling_intervalFieldSpecified = value;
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

        public ON_OFF_TYPE remote_printer_mode
        {
            get
            {
                return this.remote_printer_modeField;
            }
            set
            {
                this.remote_printer_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remote_printer_modeSpecified
        {
            get
            {
                return this.remote_printer_modeFieldSpecified;
            }
            set
            {
                this.remote_printer_modeFieldSpecified = value;
            }
        }

        public string remote_printer_name
        {
            get
            {
                return this.remote_printer_nameField;
            }
            set
            {
                this.remote_printer_nameField = value;
            }
        }

        public int job_timeout
        {
            get
            {
                return this.job_timeoutField;
            }
            set
            {
                this.job_timeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_timeoutSpecified
        {
            get
            {
                return this.job_timeoutFieldSpecified;
            }
            set
            {
                this.job_timeoutFieldSpecified = value;
            }
        }
    }
}
