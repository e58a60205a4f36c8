namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual
{
    /// <summary>
    /// Fax destination of a personal address with its sending options.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public partial class FAX_INFORMATION_ENTRY
    {
        public string fax_number { get; set; }

        public string destination { get; set; }

        public string company { get; set; }

        public string department { get; set; }

        public HONORIFIC_TYPE honorific { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool honorificSpecified { get; set; }

        public string fcode_sub_address { get; set; }

        public string fcode_password { get; set; }

        public int connection_begining_speed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connection_begining_speedSpecified { get; set; }

        public ON_OFF_TYPE ecm { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ecmSpecified { get; set; }

        public ON_OFF_TYPE code_send_setting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_send_settingSpecified { get; set; }

        public int code_key_id { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_key_idSpecified { get; set; }

        public ON_OFF_TYPE code_box_setting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_settingSpecified { get; set; }

        public int code_box_number { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_numberSpecified { get; set; }
    }
}
