/*
 * Decodes Alert1101 device alerts by choosing one of two MarkingEngineA index tables from the
 * mapping parameters. The base class then looks up the alert's group and index in the chosen table
 * and returns Alert127 when there is no entry.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies <see cref="AlertCode.Alert1101" /> value.
/// </summary>
internal class Code1101ColorAlertDecoder : AlertDecoderBase
{
    private const int CyanParameter = 1;
    private const int MagentaParameter = 2;
    private const int YellowParameter = 3;
    private const int BlackParameter = 4;
    private const int IndividualGroupIndex = 1;

    /// <summary>
    /// Used when the parameters are null or report color: indices 1 to 4 give Alert107 to Alert110,
    /// so MarkingEngineA index 3 decodes to Alert109.
    /// </summary>
    private readonly Dictionary<AlertGroup, IDictionary<int, DecodedAlert>> _alert1101Color;
    private readonly Dictionary<AlertGroup, IDictionary<int, DecodedAlert>> _alert1101IndividualColor;

    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code1101ColorAlertDecoder()
        : base(AlertCode.Alert1101, DecodedAlert.Alert127)
    {
        var alerts = new Dictionary<int, DecodedAlert>
        {
            { CyanParameter, DecodedAlert.Alert107 },
            { MagentaParameter, DecodedAlert.Alert108 },
            { YellowParameter, DecodedAlert.Alert109 },
            { BlackParameter, DecodedAlert.Alert110 }
        };

        _alert1101Color = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
            { { AlertGroup.MarkingEngineA, alerts } };

        var individualAlert = new Dictionary<int, DecodedAlert> { { IndividualGroupIndex, DecodedAlert.Alert110 } };

        _alert1101IndividualColor = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
            { { AlertGroup.MarkingEngineA, individualAlert } };
    }

    /// <summary>
    /// Only a non-null parameter object with IsColor false selects the single-entry table. There
    /// index 1 gives Alert110, while index 3 falls through to the default Alert127, because this
    /// class supplies no group or index table.
    /// </summary>
    protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> SelectIndexedMappings(MappingAlertParameters parameters)
    {
        if (parameters != null && !parameters.IsColor)
        {
            return _alert1101IndividualColor;
        }

        return _alert1101Color;
    }
}
