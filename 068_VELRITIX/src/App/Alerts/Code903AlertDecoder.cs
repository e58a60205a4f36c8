using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert903" />' value.
/// </summary>
internal sealed class Code903AlertDecoder : AlertDecoderBase
{
    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code903AlertDecoder()
        : base(AlertCode.Alert903, DecodedAlert.Alert121)
    {
    }
}
