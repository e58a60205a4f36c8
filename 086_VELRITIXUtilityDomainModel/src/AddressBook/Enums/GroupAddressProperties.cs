/*
 * Group property numbers: 1 to 3, then IdFTP to IdIFax run 33 to 37.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook.Enums
{
    public enum GroupAddressProperties
    {
        Id = 1,
        DisplayName,
        DisplayNameKana,
        IdFTP = 33,IdSMB,IdFAX,IdMail,IdIFax
    }
}
