namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    /// <summary>
    /// Honorific printed for the fax recipient.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public enum HONORIFIC_TYPE
    {
        /// <remarks/>
        DONO,
        /// <remarks/>
        SAMA
    }
}
