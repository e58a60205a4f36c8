/*
 * Account status levels with localization keys; the values 1, 2 and 4 include no 0, so a default
 * value matches none.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    public enum AccountStatuses
    {
        [LocalizationKey("str_lbl_normal")]
        Normal = 1,

        [LocalizationKey("str_lbl_warning")]
        Warning = 2,

        [LocalizationKey("str_lbl_exceeded")]
        Exceeded = 4
    }
}
