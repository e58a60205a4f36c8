namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual
{
    /// <summary>
    /// File format of an internet fax.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public enum IFAX_IMAGE_FILE_FORMAT_TYPE
    {
        /// <remarks/>
        Tiff,
        /// <remarks/>
        Pdf,
        /// <remarks/>
        JpegMemory,
        /// <remarks/>
        OfficeXml
    }
}
