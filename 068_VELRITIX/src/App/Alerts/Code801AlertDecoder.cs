using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert801" />' value.
/// </summary>
internal class Code801AlertDecoder : AlertDecoderBase
{
    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public Code801AlertDecoder()
        : base(AlertCode.Alert801, DecodedAlert.Alert138)
    {
    }
}
