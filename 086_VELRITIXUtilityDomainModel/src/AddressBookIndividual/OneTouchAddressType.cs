/*
 * One-touch address kinds 1 to 6 plus None at 12; every other member is a second name, so
 * FaxAddress, FAX and Fax are the same value 4.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    public enum OneTouchAddressType
    {
        SMB = 1,
        FTP = 2,
        EMAIL = 3,
        FAX = 4,
        IFAX = 5,
        GROUP = 6,
        // Members the callers use.
        FaxAddress = FAX,
        FtpAddress = FTP,
        GroupAddress = GROUP,
        IFaxAddress = IFAX,
        MailAddress = EMAIL,
        None = 12,
        SmbAddress = SMB,
        Email = EMAIL,
        Fax = FAX,
        Ftp = FTP,
        IFax = IFAX,
        Smb = SMB
    } 
}
