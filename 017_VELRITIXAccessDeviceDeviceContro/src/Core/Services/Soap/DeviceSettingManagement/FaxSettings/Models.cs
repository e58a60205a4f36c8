namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting", IsNullable=false)]
    public class get_service_informationRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
    public class FORWARD_ADDRESS_ERROR_INFORMATION_ENTRY
    {

        private int address_indexField;

        private RESULT_CODE_TYPE resultField;
        
        public int address_index
        {
            get { return this.address_indexField; }
            set { this.address_indexField = value; }
        }

        public RESULT_CODE_TYPE result { get { return resultField; } set { resultField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
    public class IFAX_ADDRESS_INFORMATION_ENTRY
    {

        private string ifax_addressField;

        private IFAX_FUNCTION_TYPE function_modeField;

        private bool function_modeFieldSpecified;

        private IFAX_RESOLUTION_TYPE[] resolutionField;

        private IFAX_PAPER_SIZE_TYPE[] paper_sizeField;

        private IFAX_COMPRESSION_FORMAT_TYPE compression_formatField;

        private bool compression_formatFieldSpecified;

        private SENDING_MODE_TYPE sending_modeField;

        private bool sending_modeFieldSpecified;
        
        public string ifax_address
        {
            get { return this.ifax_addressField; }
            set { this.ifax_addressField = value; }
        }

        public IFAX_FUNCTION_TYPE function_mode { get { return function_modeField; } set { function_modeField = value; } }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool function_modeSpecified { get { return function_modeFieldSpecified; } set { function_modeFieldSpecified = value; } }

        [System.Xml.Serialization.XmlElementAttribute("resolution")]
        public IFAX_RESOLUTION_TYPE[] resolution { get { return resolutionField; } set { resolutionField = value; } }

        [System.Xml.Serialization.XmlElementAttribute("paper_size")]
        public IFAX_PAPER_SIZE_TYPE[] paper_size { get { return paper_sizeField; } set { paper_sizeField = value; } }

        public IFAX_COMPRESSION_FORMAT_TYPE compression_format { get { return compression_formatField; } set { compression_formatField = value; } }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool compression_formatSpecified { get { return this.compression_formatFieldSpecified; } set { this.compression_formatFieldSpecified = value; } }

        public SENDING_MODE_TYPE sending_mode { get { return sending_modeField; } set { sending_modeField = value; } }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_modeSpecified { get { return this.sending_modeFieldSpecified; } set { this.sending_modeFieldSpecified = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
    public class SMB_ADDRESS_INFORMATION_ENTRY
    {

        private string host_nameField;

        private string pathField;

        private string user_nameField;

        private string passwordField;

        private int port_numberField;

        private bool port_numberFieldSpecified;
        
        public string host_name
        {
            get { return this.host_nameField; }
            set { this.host_nameField = value; }
        }

        public string path
        {
            get { return this.pathField; }
            set { this.pathField = value; }
        }

        public string user_name
        {
            get { return this.user_nameField; }
            set { this.user_nameField = value; }
        }

        public string password
        {
            get { return this.passwordField; }
            set { this.passwordField = value; }
        }

        public int port_number { get { return port_numberField; } set { port_numberField = value; } }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified { get { return port_numberFieldSpecified; } set { port_numberFieldSpecified = value; } }
    }
}
