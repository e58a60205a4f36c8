/*
 * Decodes Unknown alerts with a one-level table keyed only by alert group, unlike the index-based
 * decoders. GetDecodedGroupMapping returns this table unchanged.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using System.Collections.Generic;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class UnknownDecoder : BaseAlertCodeDecoder
    {
        private IDictionary<AlertGroup, DecodedAlert> decodedGroupIndexes;

        public UnknownDecoder() : base(AlertCode.Unknown, DecodedAlert.Unknown)
        {
            // MarkerSupplies is the only group listed, and it maps to Ready.
            decodedGroupIndexes = new Dictionary<AlertGroup, DecodedAlert>
            {
                { AlertGroup.MarkerSupplies, DecodedAlert.Ready }
            };
        }

        protected override IDictionary<AlertGroup, DecodedAlert> GetDecodedGroupMapping()
            => decodedGroupIndexes;
    }
}
