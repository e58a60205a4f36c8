/*
 * Binds the manual-input-request alert code to ManualInputNeedsLoadingAlarm through the base
 * constructor and adds no overrides.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class InputManualInputRequestDecoder : BaseAlertCodeDecoder
    {
        public InputManualInputRequestDecoder() : base(AlertCode.ManualInputrequestAlertCode, DecodedAlert.ManualInputNeedsLoadingAlarm) { }
    }
}
