/*
 * Sets up decoding of FreeMemoryLimitReachedInputResourceStore with
 * InsufficientResourceStoreMemory as the common alert, and supplies one indexed table in which
 * Section5 subcode 0 maps to that same alert.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

internal class ParameterizedAlertMapping() : AlertDecoderBase(
    alertCode: AlertCode.FreeMemoryLimitReachedInputResourceStore,
    commonAlert: DecodedAlert.InsufficientResourceStoreMemory)
{
    private const int DefaultSubcode = 0;

    /// <summary>
    /// SelectIndexedMappings ignores its parameters and returns this same dictionary instance each
    /// time, so any group other than Section5 finds no entry.
    /// </summary>
    private readonly IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> _mappedAlerts =
        new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
        {
            {
                AlertGroup.Section5,
                new Dictionary<int, DecodedAlert>
                {
                    { DefaultSubcode, DecodedAlert.InsufficientResourceStoreMemory }
                }
            }
        };

    protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> SelectIndexedMappings(
        MappingAlertParameters parameters) => _mappedAlerts;
}
