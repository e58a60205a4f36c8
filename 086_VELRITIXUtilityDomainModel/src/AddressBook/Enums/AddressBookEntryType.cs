/*
 * Address book entry kinds, numbered 0 to 2; each member carries a LocalizationKey attribute with
 * its string key.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.AddressBook.Enums
{
    public enum AddressBookEntryType
    {
        [LocalizationKey("str_lbl_Contact")]
        Contact = 0,
        [LocalizationKey("str_lbl_Group")]
        Group = 1,
        [LocalizationKey("str_lbl_OneTouchKey")]
        OneTouchKey = 2
    }
}
