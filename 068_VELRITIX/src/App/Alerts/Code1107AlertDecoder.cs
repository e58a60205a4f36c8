using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert1107" />' value.
/// </summary>
internal class Code1107AlertDecoder : AlertDecoderBase
{
    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code1107AlertDecoder()
        : base(AlertCode.Alert1107, DecodedAlert.Alert206)
    {
    }
}
