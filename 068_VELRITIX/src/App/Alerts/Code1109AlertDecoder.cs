using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert1109" />' value.
/// </summary>
internal class Code1109AlertDecoder : AlertDecoderBase
{
    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code1109AlertDecoder()
        : base(AlertCode.Alert1109, DecodedAlert.Alert36)
    {
    }
}
