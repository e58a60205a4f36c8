/*
 * Decodes Alert1111 device alerts through one indexed table that covers only the Input group. Any
 * other group, or an index with no entry, decodes to Alert5010, and the mapping parameters never
 * change the result.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert1111" />' value.
/// </summary>
internal class Code1111GroupAlertDecoder : AlertDecoderBase
{
    /// <summary>
    /// Indices run from 2 to 8 with no entry for 1, so an Input alert with index 1, or with any
    /// index above 8, decodes to the default Alert5010.
    /// </summary>
    private const int Alert1111ParameterCyanCartridgeOut = 2;
    private const int Alert1111ParameterMagentaCartridgeOut = 3;
    private const int Alert1111ParameterYellowCartridgeOut = 4;
    private const int Alert1111ParameterBlackCartridgeOut = 5;
    private const int Alert1111ParameterCyanCartridgeOutOfRange = 6;
    private const int Alert1111ParameterMagentaCartridgeOutOfRange = 7;
    private const int Alert1111ParameterYellowCartridgeOutOfRange = 8;


    private readonly IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> _alert1111Parameters;

    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code1111GroupAlertDecoder()
        : base(AlertCode.Alert1111, DecodedAlert.Alert5010)
    {
        // The inherited GetTotalParameter gives GroupIndex minus one for Input indices 2 to 8, so
        // the alert that decodes to Alert5007 at index 6 reports "5".
        var alerts = new Dictionary<int, DecodedAlert>
        {
            { Alert1111ParameterCyanCartridgeOut, DecodedAlert.Alert5003 },
            { Alert1111ParameterMagentaCartridgeOut, DecodedAlert.Alert5004 },
            { Alert1111ParameterYellowCartridgeOut, DecodedAlert.Alert5005 },
            { Alert1111ParameterBlackCartridgeOut, DecodedAlert.Alert5006 },
            { Alert1111ParameterCyanCartridgeOutOfRange, DecodedAlert.Alert5007 },
            { Alert1111ParameterMagentaCartridgeOutOfRange, DecodedAlert.Alert5008 },
            { Alert1111ParameterYellowCartridgeOutOfRange, DecodedAlert.Alert5009 }
        };
        _alert1111Parameters = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
            { { AlertGroup.Input, alerts } };
    }

    /// <summary>
    /// Served from GetIndexedMappings because the base SelectIndexedMappings returns null and the
    /// lookup falls back to this table.
    /// </summary>
    protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetIndexedMappings()
    {
        return _alert1111Parameters;
    }
}
