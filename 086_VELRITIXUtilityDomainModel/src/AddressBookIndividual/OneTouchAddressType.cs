namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    /// <summary>
    /// Same numbering as the shared book's type. 0 is not a member.
    /// </summary>
    public enum OneTouchAddressType
    {
        SMB = 1,
        FTP = 2,
        EMAIL = 3,
        FAX = 4,
        IFAX = 5,
        GROUP = 6,
        // Members the callers use.
        FaxAddress = 7,
        FtpAddress = 8,
        GroupAddress = 9,
        IFaxAddress = 10,
        MailAddress = 11,
        None = 12,
        SmbAddress = 13,
        Email = EMAIL,
        Fax = FAX,
        Ftp = FTP,
        IFax = IFAX,
        Smb = SMB
    } 
}
