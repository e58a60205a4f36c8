/*
 * Individual address book entry kinds numbered 0 to 3, each with a LocalizationKey attribute;
 * Property takes 0, so Contact is 1, not 0 as in AddressBookEntryType.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums
{
    public enum AddressBookIndividualEntryType
    {
        [LocalizationKey("str_lbl_Property")]
        Property = 0,
        [LocalizationKey("str_lbl_Contact")]
        Contact = 1,
        [LocalizationKey("str_lbl_Group")]
        Group = 2,
        [LocalizationKey("str_lbl_OneTouchKey")]
        OneTouchKey = 3
    }
}
