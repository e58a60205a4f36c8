namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    /// <summary>
    /// Resolutions for sending.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public enum SCAN_RESOLUTION_TYPE
    {
        /// <remarks/>
        Item200x100,
        /// <remarks/>
        Item200x200,
        /// <remarks/>
        Item200x400,
        /// <remarks/>
        Item400x400,
        /// <remarks/>
        Item600x600
    }
}
