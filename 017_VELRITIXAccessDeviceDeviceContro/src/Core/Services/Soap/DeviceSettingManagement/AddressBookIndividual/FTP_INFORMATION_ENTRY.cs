namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual
{
    /// <summary>
    /// FTP destination of a personal address.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public partial class FTP_INFORMATION_ENTRY
    {
        public string server_name { get; set; }

        public string file_path { get; set; }

        public string login_name { get; set; }

        public string login_password { get; set; }

        public int port_number { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified { get; set; }
    }
}
