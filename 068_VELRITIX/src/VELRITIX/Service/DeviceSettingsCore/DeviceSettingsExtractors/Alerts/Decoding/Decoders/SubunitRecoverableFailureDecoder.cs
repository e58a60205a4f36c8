/*
 * Declares the RecoverableFailure decoder with DecodedAlert.Unknown and no overrides, so its
 * decoding behaviour comes entirely from BaseAlertCodeDecoder.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal sealed class SubunitRecoverableFailureDecoder : BaseAlertCodeDecoder
    {
        public SubunitRecoverableFailureDecoder() : base(AlertCode.RecoverableFailure, DecodedAlert.Unknown)
        {
        }
    }
}
