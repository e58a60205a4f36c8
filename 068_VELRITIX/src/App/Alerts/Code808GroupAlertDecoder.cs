/*
 * Decodes Alert808 device alerts in two steps: the base tries the indexed table first, then the
 * per-group table, then the default Alert30.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert808" />' value.
/// </summary>
internal sealed class Code808GroupAlertDecoder : AlertDecoderBase
{
    private const int Alert808Parameter = 1;
    private readonly IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> _alert808Parameters;
    private readonly IDictionary<AlertGroup, DecodedAlert> _defaultParameters;

    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code808GroupAlertDecoder()
        : base(AlertCode.Alert808, DecodedAlert.Alert30)
    {
        // Input index 1 gives Alert30, the same value as the default, so the index check only
        // matters against the group fallback.
        var alerts = new Dictionary<int, DecodedAlert> { { Alert808Parameter, DecodedAlert.Alert30 } };
        _alert808Parameters = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
            { { AlertGroup.Input, alerts } };

        // Reached only after the indexed lookup misses, so Input index 2 decodes to Alert5012
        // while a non-Input group gets Alert30.
        _defaultParameters = new Dictionary<AlertGroup, DecodedAlert> { { AlertGroup.Input, DecodedAlert.Alert5012 } };
    }

    protected override IDictionary<AlertGroup, DecodedAlert> GetGroupMappings()
    {
        return _defaultParameters;
    }

    protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetIndexedMappings()
    {
        return _alert808Parameters;
    }
}
