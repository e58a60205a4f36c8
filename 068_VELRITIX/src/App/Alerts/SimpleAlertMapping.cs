/*
 * Decodes BookletOutOfThicknessLimits with common alert BookletDoesNotFitAvailableAreas. A
 * group-only table maps Section11 to BookletOutOfThicknessDeviceCoverOpen without any subcode.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

internal class SimpleAlertMapping() : AlertDecoderBase(
    alertCode: AlertCode.BookletOutOfThicknessLimits,
    commonAlert: DecodedAlert.BookletDoesNotFitAvailableAreas)
{
    private readonly IDictionary<AlertGroup, DecodedAlert> _alertGroupMappings =
        new Dictionary<AlertGroup, DecodedAlert>
        {
            { AlertGroup.Section11, DecodedAlert.BookletOutOfThicknessDeviceCoverOpen }
        };

    protected override IDictionary<AlertGroup, DecodedAlert> GetGroupMappings() => _alertGroupMappings;
}
