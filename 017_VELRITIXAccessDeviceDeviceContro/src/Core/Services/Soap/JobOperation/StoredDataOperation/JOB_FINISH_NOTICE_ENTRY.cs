namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class JOB_FINISH_NOTICE_ENTRY
    {
        private ON_OFF_TYPE modeField;
        private bool modeFieldSpecified;
        private ADDRESS_SELECT_MODE_TYPE address_select_modeField;
        private bool address_select_modeFieldSpecified;
        private int address_idField;
        private bool address_idFieldSpecified;
        private string email_addressField;
        private ON_OFF_TYPE suspend_notice_modeField;
        private bool suspend_notice_modeFieldSpecified;
        public ON_OFF_TYPE mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified
        {
            get
            {
                return this.modeFieldSpecified;
            }
            set
            {
                this.modeFieldSpecified = value;
            }
        }
        public ADDRESS_SELECT_MODE_TYPE address_select_mode
        {
            get
            {
                return this.address_select_modeField;
            }
            set
            {
                this.address_select_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool address_select_modeSpecified
        {
            get
            {
                return this.address_select_modeFieldSpecified;
            }
            set
            {
                this.address_select_modeFieldSpecified = value;
            }
        }
        public int address_id
        {
            get
            {
                return this.address_idField;
            }
            set
            {
                this.address_idField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool address_idSpecified
        {
            get
            {
                return this.address_idFieldSpecified;
            }
            set
            {
                this.address_idFieldSpecified = value;
            }
        }
        public string email_address
        {
            get
            {
                return this.email_addressField;
            }
            set
            {
                this.email_addressField = value;
            }
        }
        public ON_OFF_TYPE suspend_notice_mode
        {
            get
            {
                return this.suspend_notice_modeField;
            }
            set
            {
                this.suspend_notice_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suspend_notice_modeSpecified
        {
            get
            {
                return this.suspend_notice_modeFieldSpecified;
            }
            set
            {
                this.suspend_notice_modeFieldSpecified = value;
            }
        }
    }
}
