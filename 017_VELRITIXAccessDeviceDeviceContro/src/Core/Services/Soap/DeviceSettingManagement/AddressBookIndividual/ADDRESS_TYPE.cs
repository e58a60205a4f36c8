namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual
{
    /// <summary>
    /// Kind of destination of a personal address.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public enum ADDRESS_TYPE
    {
        /// <remarks/>
        SMB,
        /// <remarks/>
        FTP,
        /// <remarks/>
        EMAIL,
        /// <remarks/>
        FAX,
        /// <remarks/>
        IFAX,

        /// <remarks/>
        Fax,

        /// <remarks/>
        Ftp,

        /// <remarks/>
        IFax,

        /// <remarks/>
        Mail,

        /// <remarks/>
        Smb,
    }
}
