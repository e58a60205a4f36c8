namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPV6_FILTER_ENTRY
    {
        private IPV6_ADDRESS_TYPE ip_addressField;

        private int prefix_lengthField;

        private bool prefix_lengthFieldSpecified;

        private IPV6_FILTER_PROTOCOL_TYPE[] protocolField;

        private AVAILABLE_NETWORK_TYPE[] available_networkField;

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

        public IPV6_ADDRESS_TYPE ip_address
        {
            get
            {
                return this.ip_addressField;
            }
            set
            {
                this.ip_addressField = value;
            }
        }

        public int prefix_length
        {
            get
            {
                return this.prefix_lengthField;
            }
            set
            {
                this.prefix_lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prefix_lengthSpecified
        {
            get
            {
                return this.prefix_lengthFieldSpecified;
            }
            set
            {
                this.prefix_lengthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("protocol")]
        public IPV6_FILTER_PROTOCOL_TYPE[] protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
            }
        }
    }
}
