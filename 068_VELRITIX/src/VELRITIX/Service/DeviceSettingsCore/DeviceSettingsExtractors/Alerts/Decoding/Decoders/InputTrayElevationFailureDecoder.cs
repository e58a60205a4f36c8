/*
 * Binds the input-tray-elevation-failure alert code to MediaTranSupplyBackupDontWorkAlarm through
 * the base constructor and overrides nothing else.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal sealed class InputTrayElevationFailureDecoder : BaseAlertCodeDecoder
    {
        public InputTrayElevationFailureDecoder() : base(AlertCode.InputTrayElevationFailureAlertCode,DecodedAlert.MediaTranSupplyBackupDontWorkAlarm) { }
    }
}
