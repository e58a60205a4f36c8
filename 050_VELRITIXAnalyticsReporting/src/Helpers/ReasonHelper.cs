/*
 * Collapses each decoded device alert into one general out-of-service reason, the coarser category
 * by which overlapping outage periods are ranked in the ReasonPriority table of
 * PriorityFlattenHelper. The single extension method is a pure switch with no shared state, so
 * calls need no order. Grouped case labels fall through to one shared return, and any alert not
 * listed lands on Unknown.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace VELRITIX.Analytics.Reporting.Helpers;

public static class ReasonHelper
{
    /// <summary>
    /// Called as alert.Consolidate(); it can return nine of the reasons, but never NoAlerts.
    /// </summary>
    public static GeneralOutOfServiceReason Consolidate(this DecodedAlert alert)
    {
        // An alert can sit in only one group, since C# rejects duplicate case labels; moving an
        // alert to another group changes which period wins when its outage overlaps another.
        switch (alert)
        {
            case DecodedAlert.A20_1:
            case DecodedAlert.A20_2:
            case DecodedAlert.A20_4:
            case DecodedAlert.A20_5:
            case DecodedAlert.A20_6:
            case DecodedAlert.A20_7:
            case DecodedAlert.A20_8:
            case DecodedAlert.A25:
            case DecodedAlert.A0:
            case DecodedAlert.A0_1:
            case DecodedAlert.A0_2:
            case DecodedAlert.A0_3:
            case DecodedAlert.A0_4:
            case DecodedAlert.A0_5:
            case DecodedAlert.A0_6:
            case DecodedAlert.A0_7:
            case DecodedAlert.A0_8:
            case DecodedAlert.A0_9:
            case DecodedAlert.A0_10:
            case DecodedAlert.A0_11:
            case DecodedAlert.A0_12:
            case DecodedAlert.A0_13:
            case DecodedAlert.A0_14:
            case DecodedAlert.A0_15:
            case DecodedAlert.A0_16:
            case DecodedAlert.A0_17:
            case DecodedAlert.A0_18:
            case DecodedAlert.A0_19:
                // OpticalFailure ranks 3, so where such a period overlaps a Post period (rank 4),
                // the flatten helper keeps the optical span and trims the Post one.
                return GeneralOutOfServiceReason.OpticalFailure;

            case DecodedAlert.A30:
            case DecodedAlert.A44:
            case DecodedAlert.A44_1:
            case DecodedAlert.A44_2:
            case DecodedAlert.A44_3:
            case DecodedAlert.A44_4:
            case DecodedAlert.A44_5:
            case DecodedAlert.A44_6:
            case DecodedAlert.A45:
            case DecodedAlert.Post:
            case DecodedAlert.A0_20:
            case DecodedAlert.A0_21:
            case DecodedAlert.A0_22:
            case DecodedAlert.A0_23:
            case DecodedAlert.A0_24:
            case DecodedAlert.A0_25:
            case DecodedAlert.A0_26:
            case DecodedAlert.A0_27:
            case DecodedAlert.A0_28:
            case DecodedAlert.A0_2A:
            case DecodedAlert.A33:
            case DecodedAlert.A51HPC:
            case DecodedAlert.A1:
            case DecodedAlert.A1_1:
            case DecodedAlert.A1_2:
            case DecodedAlert.A1_3:
            case DecodedAlert.A1_4:
            case DecodedAlert.A1_5:
            case DecodedAlert.A1_6:
                return GeneralOutOfServiceReason.Post;

            case DecodedAlert.A40:
            case DecodedAlert.A40_1:
            case DecodedAlert.A40_2:
            case DecodedAlert.A40_3:
            case DecodedAlert.A40_4:
            case DecodedAlert.A40_5:
            case DecodedAlert.A10_1:
            case DecodedAlert.A10_2:
            case DecodedAlert.A10_5:
            case DecodedAlert.A10_6:
            case DecodedAlert.A10_7:
            case DecodedAlert.A10_8:
                return GeneralOutOfServiceReason.MaintenanceStop;

            case DecodedAlert.A60:
            case DecodedAlert.A60_1:
            case DecodedAlert.A10_9:
            case DecodedAlert.A10_10:
            case DecodedAlert.A10_11:
                return GeneralOutOfServiceReason.AuxiliaryStopped;

            case DecodedAlert.A15:
                return GeneralOutOfServiceReason.WaterInFilter;

            // UnderService ranks 1, the highest, so an A10 outage takes precedence wherever it
            // overlaps a period with any other reason.
            case DecodedAlert.A10:
                return GeneralOutOfServiceReason.UnderService;

            case DecodedAlert.FlashError:
                return GeneralOutOfServiceReason.Other;

            case DecodedAlert.OutOfRange:
                return GeneralOutOfServiceReason.InvalidData;

            // Any alert not listed, including values added to the enum later, becomes Unknown; at
            // rank 20 it yields to every other reason this method can return.
            default:
                return GeneralOutOfServiceReason.Unknown;
        }
    }
}
