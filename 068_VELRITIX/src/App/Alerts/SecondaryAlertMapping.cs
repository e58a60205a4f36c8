/*
 * Decodes DocumentSizeNotSupported with EnvelopeSizeNotSupported as the common alert. Its only
 * indexed entry maps Section11 subcode 5 to that same alert and is exposed through
 * GetIndexedMappings.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

internal class SecondaryAlertMapping() : AlertDecoderBase(
    alertCode: AlertCode.DocumentSizeNotSupported,
    commonAlert: DecodedAlert.EnvelopeSizeNotSupported)
{
    private const int EnvelopeSizeNotSupportedSubcode = 5;

    /// <summary>
    /// Any other group, or any other Section11 subcode, finds no entry in this table.
    /// </summary>
    private readonly IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> _mappedAlerts =
        new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
        {
            {
                AlertGroup.Section11,
                new Dictionary<int, DecodedAlert>
                {
                    { EnvelopeSizeNotSupportedSubcode, DecodedAlert.EnvelopeSizeNotSupported }
                }
            }
        };

    protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetIndexedMappings() => _mappedAlerts;
}
