/*
 * Decodes Alert3 device alerts. AlertTrainingMode index 1 gives Alert13, and any other alert gives
 * Alert5013. It also reports a group index between 2 and 12 as a parameter string, whatever the
 * group.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert3" />' value.
/// </summary>
internal sealed class RangedGroupAlertDecoder : AlertDecoderBase
{
    private const int Alert3Parameter = 1;

    private readonly IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> _alert3Parameters;
    private readonly IDictionary<AlertGroup, DecodedAlert> _defaultParameters;

    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public RangedGroupAlertDecoder()
        : base(AlertCode.Alert3, DecodedAlert.Alert5013)
    {
        var alerts = new Dictionary<int, DecodedAlert> { { Alert3Parameter, DecodedAlert.Alert13 } };
        _alert3Parameters = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
            { { AlertGroup.AlertTrainingMode, alerts } };

        // Repeats the default Alert5013 for AlertTrainingMode, so an AlertTrainingMode alert with
        // index 4 and an alert of another group decode to the same value.
        _defaultParameters = new Dictionary<AlertGroup, DecodedAlert> { { AlertGroup.AlertTrainingMode, DecodedAlert.Alert5013 } };
    }

    /// <summary>
    ///     Get alert code parameter from an '<see cref="DeviceAlert" />' value.
    /// </summary>
    /// <param name="alert">'<see cref="DeviceAlert" />' value.</param>
    /// <returns>Alert code parameter extracted</returns>
    public override string GetTotalParameter(DeviceAlert alert)
    {
        // Unlike the base, this ignores the group: an Input alert with index 5 yields "5" rather
        // than "4", and index 1 or 13 yields null.
        if (alert.GroupIndex is >= 2 and <= 12)
        {
            return alert.GroupIndex.ToString();
        }

        return null;
    }

    protected override IDictionary<AlertGroup, DecodedAlert> GetGroupMappings()
    {
        return _defaultParameters;
    }

    protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetIndexedMappings()
    {
        return _alert3Parameters;
    }
}
