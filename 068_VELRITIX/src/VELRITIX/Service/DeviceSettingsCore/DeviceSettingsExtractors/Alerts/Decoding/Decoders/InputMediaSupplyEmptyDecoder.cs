/*
 * Decodes input-media-supply-empty alerts. The constructor registers that code with LoadPaperAlarm
 * and builds two input-group lookups, one by group and index and one by group alone, which the
 * overrides return unchanged.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal sealed class InputMediaSupplyEmptyDecoder : BaseAlertCodeDecoder
    {
        private const int MP_TRAY = 1;
        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> decodedGroupIndexes;
        private IDictionary<AlertGroup, DecodedAlert> decodedGroup;

        public InputMediaSupplyEmptyDecoder() : base(AlertCode.InputMediaSupplyEmptyAlertCode, DecodedAlert.LoadPaperAlarm)
        {
            // Index 1 in the input group maps to LoadPaperAlarm, the same value passed to the base
            // constructor.
            Dictionary<int, DecodedAlert> input = new Dictionary<int, DecodedAlert>()
            {
                { MP_TRAY, DecodedAlert.LoadPaperAlarm }
            };
            decodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.Input, input }
            };
            // The group-only entry maps the input group to MediaSupplyEmptyAlarm, which differs
            // from the index-1 entry above, so the two lookups give different results for the same
            // group.
            decodedGroup = new Dictionary<AlertGroup, DecodedAlert>()
            {
                { AlertGroup.Input, DecodedAlert.MediaSupplyEmptyAlarm }
            };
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
