/*
 * Individual group property numbers: DepartmentID 1, Id 2, DisplayName 3, DisplayNameKana 4, IdFTP
 * to IdIFax 33 to 37; the upper-case members are second names for these.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums
{
    public enum GroupAddressProperties
    {
        DepartmentID = 1,
        Id,
        DisplayName,
        DisplayNameKana,
        IdFTP = 33,IdSMB,IdFAX,IdMail,IdIFax,
        // Members the callers use.
        FAX_ID = IdFAX,
        FTP_ID = IdFTP,
        IFAX_ID = IdIFax,
        IND_ID = DepartmentID,
        MAIL_ID = IdMail,
        PRIVATE_NAME_KANA = DisplayNameKana,
        PRIVATE_NAME = DisplayName,
        SMB_ID = IdSMB,
        ID = Id
    }
}
