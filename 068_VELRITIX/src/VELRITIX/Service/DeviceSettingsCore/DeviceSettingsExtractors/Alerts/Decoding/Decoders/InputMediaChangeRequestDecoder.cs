/*
 * Decodes input-media-change-request alerts by the alert's training level rather than by group or
 * index. The override picks one of three decoded alerts, and RemovePaperTrayTraining is also the
 * value given to the base constructor.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal sealed class InputMediaChangeRequestDecoder : BaseAlertCodeDecoder
    {
        public InputMediaChangeRequestDecoder() : base(AlertCode.InputMediaChangeRequestAlertCode, DecodedAlert.RemovePaperTrayTraining) { }

        protected override DecodedAlert DecodeAlertEntryInternal(DeviceAlert alertEntry, MappingAlertParameters parameters)
        {
            var alert = (CurrentDeviceAlert)alertEntry;
            // Any training level other than the two named cases falls to RemovePaperTrayTraining.
            // The parameters argument is not read.
            switch (alert.TrainingLevel)
            {
                case AlertTrainingLevel.LargeFeederFinisherTrainingAlert:
                    return DecodedAlert.LargeFeederNeedsMediaTraining;
                case AlertTrainingLevel.AdvanceTrainingAlert:
                    return DecodedAlert.MediaTrainingSupplyWithMaterialAlarm;
                default:
                    return DecodedAlert.RemovePaperTrayTraining;
            }
        }
    }
}
