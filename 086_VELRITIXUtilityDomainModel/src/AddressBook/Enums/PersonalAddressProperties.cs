/*
 * Personal address property numbers running consecutively from Id = 1 to InetFAXPaperSizeEnum = 32
 * with no gaps, so inserting a member shifts every later value.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook.Enums
{
    public enum PersonalAddressProperties
    {
        Id = 1,
        DisplayName,
        SendKeisyou,
        DisplayNameKana,
        MailAddress,
        SendCorpName,
        SendPostName,
        SendAddrName,
        SmbHostName,
        SmbPath,
        SmbLoginName,
        SmbPort,
        FtpPath,
        FtpHostName,
        FtpLoginName,
        FtpPort,
        FaxNumber,
        FaxSubaddress,
        FaxCommSpeed,
        FaxECM,
        FaxEncryptKeyNumber,
        FaxEncryption,
        FaxEncryptBoxEnabled,
        FaxEncryptBoxID,
        InetFAXAddr,
        InetFAXMode,
        InetFAXResolution,
        InetFAXFileType,
        /// <summary>
        /// IFaxSendModeType is 29, and InetFAXSendMode below is a second name with the same value,
        /// not a new one.
        /// </summary>
        IFaxSendModeType,
        InetFAXDataSize,
        InetFAXResolutionEnum,
        InetFAXPaperSizeEnum,
        // Members the callers use.
        InetFAXSendMode = IFaxSendModeType
    }
}
