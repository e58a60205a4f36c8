namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual
{
    /// <summary>
    /// One group address of the address book: its name and the personal addresses registered in it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public partial class GROUP_ADDRESS_ENTRY
    {
        public NAME_INFORMATION_ENTRY name_information { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("group_address_registration_information")]
        public GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY[] group_address_registration_information { get; set; }

        public int address_number { get; set; }
    }
}
