/*
 * Report generation states, each tagged with a localization key; Queued shares OnHold's value 1
 * but has no key attribute of its own.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

public enum GenerationStatus
{
    [LocalizationKey("LBL_REPORTS_NOTSTARTED")]
    OnHold = 1,

    [LocalizationKey("LBL_REPORTS_SUCCEED")]
    Successful = 2,

    [LocalizationKey("LBL_REPORTS_FAILED")]
    Failed = 3,
    // Members the callers use.
    Queued = OnHold
}
