/*
 * Binds the waste-toner-box-nearly-full alert code to PrepareToReplaceWasteTonerPackAlarm through
 * the base constructor and overrides nothing else.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class MarkerWasteTonerReceptacleAlmostFullDecoder : BaseAlertCodeDecoder
    {
        public MarkerWasteTonerReceptacleAlmostFullDecoder() : base(AlertCode.WasteTonerBoxNearlyFullNotificationAlertCode, DecodedAlert.PrepareToReplaceWasteTonerPackAlarm) { }
    }
}
