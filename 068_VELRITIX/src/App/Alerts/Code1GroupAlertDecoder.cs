/*
 * Decodes Alert1 device alerts: MarkingEngineA with index 5 gives Alert71, and every other group
 * or index gives the default Alert5.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert1" />' value.
/// </summary>
internal class Code1GroupAlertDecoder : AlertDecoderBase
{
    private const int Alert1Parameter = 5;

    private readonly IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> _alert1Parameters;

    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code1GroupAlertDecoder()
        : base(AlertCode.Alert1, DecodedAlert.Alert5)
    {
        // A single entry. Index 5 in any group other than MarkingEngineA does not match, because
        // the base looks up the group before the index.
        var alerts = new Dictionary<int, DecodedAlert> { { Alert1Parameter, DecodedAlert.Alert71 } };
        _alert1Parameters = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
            { { AlertGroup.MarkingEngineA, alerts } };
    }

    protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetIndexedMappings()
    {
        return _alert1Parameters;
    }
}
