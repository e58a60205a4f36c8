/*
 * Individual personal address property numbers: DepartmentID takes 1, so every member from Id on
 * is one higher than in AddressBook.Enums.PersonalAddressProperties; for example FaxNumber is 18
 * here and 17 there, so casting an int between the two enums mismatches.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums
{
    public enum PersonalAddressProperties
    {
        DepartmentID = 1,
        Id,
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
        IFaxSendModeType,
        InetFAXDataSize,
        InetFAXResolutionEnum,
        /// <summary>
        /// InetFAXPaperSizeEnum is 33, the last distinct value.
        /// </summary>
        InetFAXPaperSizeEnum,
        // Members the callers use.
        EMailAddress = MailAddress,
        /// <summary>
        /// GroupId is another name for DepartmentID (1); the members from EMailAddress down all
        /// reuse existing values and add none.
        /// </summary>
        GroupId = DepartmentID,
        InetFaxAddress = InetFAXAddr,
        FaxEcm = FaxECM,
        FaxEncryptBoxId = FaxEncryptBoxID,
        InetFaxDataSize = InetFAXDataSize,
        InetFaxFileType = InetFAXFileType,
        InetFaxMode = InetFAXMode,
        InetFaxPaperSizeEnum = InetFAXPaperSizeEnum,
        InetFaxResolution = InetFAXResolution,
        InetFaxResolutionEnum = InetFAXResolutionEnum
    }
}
