namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    /// <summary>
    /// One personal (contact) address of the address book, with its name and its e-mail, FTP, SMB, fax and i-fax destinations.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public partial class PERSONAL_ADDRESS_ENTRY
    {
        public NAME_INFORMATION_ENTRY name_information { get; set; }

        public EMAIL_INFORMATION_ENTRY email_information { get; set; }

        public FTP_INFORMATION_ENTRY ftp_information { get; set; }

        public SMB_INFORMATION_ENTRY smb_information { get; set; }

        public FAX_INFORMATION_ENTRY fax_information { get; set; }

        public IFAX_INFORMATION_ENTRY ifax_information { get; set; }
    }
}
