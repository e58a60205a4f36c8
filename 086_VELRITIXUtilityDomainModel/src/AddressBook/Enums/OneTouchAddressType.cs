/*
 * One-touch address kinds numbered 1 to 6; the mixed-case members are second names with those
 * values, so Email equals EMAIL.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook.Enums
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
        Email = EMAIL,
        Fax = FAX,
        Ftp = FTP,
        Group = GROUP,
        IFax = IFAX,
        Smb = SMB
    } 
}
