/*
 * Decodes UnrecoverableFailure alerts from the text of each entry's description rather than from a
 * group table.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class SubunitUnrecoverableFailureDecoder : BaseAlertCodeDecoder
    {
        private const string PRINTING_ERROR_IDENTIFIER = "F";

        public SubunitUnrecoverableFailureDecoder() : base(AlertCode.UnrecoverableFailure, DecodedAlert.PrintingError)
        {
        }

        /// <summary>
        /// Casts the entry to CurrentDeviceAlert, so any other DeviceAlert subtype throws
        /// InvalidCastException, and a null description throws. A description such as "F12" gives
        /// ServiceCallReplaceablePowerOut, while any other text gives PrintingError.
        /// </summary>
        protected override DecodedAlert DecodeAlertEntryInternal(DeviceAlert alertEntry, MappingAlertParameters parameters)
        {
            if (((CurrentDeviceAlert)alertEntry).Description.StartsWith(PRINTING_ERROR_IDENTIFIER))
            {
                return DecodedAlert.ServiceCallReplaceablePowerOut;
            }

            return DecodedAlert.PrintingError;
        }
    }
}
