using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert1001" />' value.
/// </summary>
internal sealed class Code1001AlertDecoder : AlertDecoderBase
{
    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code1001AlertDecoder()
        : base(AlertCode.Alert1001, DecodedAlert.Alert0)
    {
    }
}
