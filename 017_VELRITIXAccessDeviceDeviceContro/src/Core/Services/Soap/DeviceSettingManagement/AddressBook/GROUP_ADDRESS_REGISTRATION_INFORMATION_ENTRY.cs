namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    /// <summary>
    /// One member of a group: which destination of which personal address is registered.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public partial class GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY
    {
        public ADDRESS_TYPE type { get; set; }

        public PERSONAL_ADDRESS_ENTRY personal_address { get; set; }
    }
}
