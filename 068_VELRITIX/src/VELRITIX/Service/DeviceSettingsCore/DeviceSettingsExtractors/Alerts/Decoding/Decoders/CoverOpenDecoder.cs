/*
 * Decodes cover-open device alerts. The constructor registers the cover-open alert code with
 * CoverOpenAlarm and builds two lookups for the cover group, which the two mapping overrides
 * return unchanged. GetTotalParameter separately turns a group index from 2 through 12 into text.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal sealed class CoverOpenDecoder : BaseAlertCodeDecoder
    {
        private const int FRONT_COVER = 1;
        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> decodedGroupIndexes;
        private IDictionary<AlertGroup, DecodedAlert> decodedGroup;

        public CoverOpenDecoder() : base(AlertCode.CoverOpenAlertCode, DecodedAlert.CoverOpenAlarm)
        {
            Dictionary<int, DecodedAlert> input = new Dictionary<int, DecodedAlert>()
            {
                { FRONT_COVER, DecodedAlert.TopCoverOpenAlarm }
            };
            // This lookup is keyed by alert group, then by group index. The cover group has only
            // one entry, at index 1, which maps to TopCoverOpenAlarm.
            decodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.Cover, input }
            };
            decodedGroup = new Dictionary<AlertGroup, DecodedAlert>()
            {
                { AlertGroup.Cover, DecodedAlert.CoverOpenAlarm }
            };
        }

        public override string GetTotalParameter(DeviceAlert alert)
        {
            // The cast throws InvalidCastException for any alert that is not a CurrentDeviceAlert.
            // The range check is inclusive, so 2 and 12 both return text, while 1 and 13 return
            // null.
            CurrentDeviceAlert currentDeviceAlert = (CurrentDeviceAlert)alert;
            if (currentDeviceAlert.GroupIndex >= 2
                && currentDeviceAlert.GroupIndex <= 12)
            {
                return currentDeviceAlert.GroupIndex.ToString();
            }
            return null;
        }

        protected override IDictionary<AlertGroup, DecodedAlert> GetDecodedGroupMapping()
        {
            return decodedGroup;
        }

        protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetDecodedGroupIndexMapping()
        {
            return decodedGroupIndexes;
        }
    }
}
