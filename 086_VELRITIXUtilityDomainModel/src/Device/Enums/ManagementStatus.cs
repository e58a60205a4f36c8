/*
 * Gives a registration state of 0 or 1, each with a localization key; the default is Unregistered.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum ManagementStatus
{
    [LocalizationKey("str_lbl_Unregistered")]
    Unregistered = 0,

    [LocalizationKey("str_lbl_Registered")]
    Registered = 1
}
