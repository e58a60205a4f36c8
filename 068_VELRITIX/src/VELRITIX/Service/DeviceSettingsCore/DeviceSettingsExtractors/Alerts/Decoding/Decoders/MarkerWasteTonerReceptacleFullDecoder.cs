/*
 * Binds the WasteTonerBoxAlmostEmptyAlertCode alert code to ReplaceWasteTonerPackAlarm through the
 * base constructor and overrides nothing else.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class MarkerWasteTonerReceptacleFullDecoder : BaseAlertCodeDecoder
    {
        public MarkerWasteTonerReceptacleFullDecoder() : base(AlertCode.WasteTonerBoxAlmostEmptyAlertCode, DecodedAlert.ReplaceWasteTonerPackAlarm) { }
    }
}
