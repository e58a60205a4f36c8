using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert810" />' value.
/// </summary>
internal class Code810AlertDecoder : AlertDecoderBase
{
    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code810AlertDecoder()
        : base(AlertCode.Alert810, DecodedAlert.Alert83)
    {
    }
}
