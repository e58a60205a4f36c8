using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert812" />' value.
/// </summary>
internal sealed class Code812AlertDecoder : AlertDecoderBase
{
    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code812AlertDecoder()
        : base(AlertCode.Alert812, DecodedAlert.Alert89)
    {
    }
}
