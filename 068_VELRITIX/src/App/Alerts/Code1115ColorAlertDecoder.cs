/*
 * Decodes Alert1115 device alerts by choosing one of two MarkingEngineA index tables from the
 * mapping parameters. The base class then looks up the alert's group and index in the chosen table
 * and returns Alert103 when there is no entry.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies <see cref="AlertCode.Alert1115" /> value.
/// </summary>
internal class Code1115ColorAlertDecoder : AlertDecoderBase
{
    private const int CyanParameter = 1;
    private const int MagentaParameter = 2;
    private const int YellowParameter = 3;
    private const int BlackParameter = 4;
    private const int IndividualGroupIndex = 1;

    /// <summary>
    /// Used when the parameters are null or report color: indices 1 to 3 give Alert100 to Alert102,
    /// and index 4 gives Alert103, which is also the default.
    /// </summary>
    private readonly Dictionary<AlertGroup, IDictionary<int, DecodedAlert>> _alert1115Color;
    private readonly Dictionary<AlertGroup, IDictionary<int, DecodedAlert>> _alert1115IndividualColor;

    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code1115ColorAlertDecoder()
        : base(AlertCode.Alert1115, DecodedAlert.Alert103)
    {
        var alert = new Dictionary<int, DecodedAlert>
        {
            { CyanParameter, DecodedAlert.Alert100 },
            { MagentaParameter, DecodedAlert.Alert101 },
            { YellowParameter, DecodedAlert.Alert102 },
            { BlackParameter, DecodedAlert.Alert103 }
        };

        _alert1115Color = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
            { { AlertGroup.MarkingEngineA, alert } };

        var individualAlert = new Dictionary<int, DecodedAlert> { { IndividualGroupIndex, DecodedAlert.Alert103 } };

        _alert1115IndividualColor = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
            { { AlertGroup.MarkingEngineA, individualAlert } };
    }

    /// <summary>
    /// Only a non-null parameter object with IsColor false selects the single-entry table. Its one
    /// entry and the default are both Alert103, so in that mode every Alert1115 alert decodes to
    /// Alert103.
    /// </summary>
    protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> SelectIndexedMappings(MappingAlertParameters parameters)
    {
        if (parameters != null && !parameters.IsColor)
        {
            return _alert1115IndividualColor;
        }

        return _alert1115Color;
    }
}
