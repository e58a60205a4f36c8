/*
 * Binds the input-media-tray-missing alert code to InputMediaTrayMissingAlarm through the base
 * constructor and overrides nothing else.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class InputMediaTrayMissingDecoder : BaseAlertCodeDecoder
    {
        public InputMediaTrayMissingDecoder() : base(
            AlertCode.InputMediaTrayMissingAlertCode,
            DecodedAlert.InputMediaTrayMissingAlarm) { }
    }
}
