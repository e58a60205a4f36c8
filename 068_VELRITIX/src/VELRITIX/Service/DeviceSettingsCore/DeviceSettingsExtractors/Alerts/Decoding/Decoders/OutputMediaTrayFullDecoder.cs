/*
 * Binds the output-media-tray-full alert code to RemovePaperStackerAlarm through the base
 * constructor and overrides nothing else.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal sealed class OutputMediaTrayFullDecoder : BaseAlertCodeDecoder
    {
        public OutputMediaTrayFullDecoder() : base(AlertCode.OutputMediaTrayFullAlertCode, DecodedAlert.RemovePaperStackerAlarm) { }
    }
}
