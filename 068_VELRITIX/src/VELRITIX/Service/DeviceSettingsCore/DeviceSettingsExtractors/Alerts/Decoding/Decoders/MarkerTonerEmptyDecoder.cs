/*
 * Decodes toner-cartridge-empty alerts into per-colour load-toner alarms. The constructor
 * registers that code with LoadTransferManufacturingAlarm and builds colour and mono lookups under
 * marker supplies. The override picks the lookup from the mapping parameters' colour flag.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;

using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class MarkerTonerEmptyDecoder : BaseAlertCodeDecoder
    {
        private const int CYAN_INDEX = 1;
        private const int MAGENTA_INDEX = 2;
        private const int YELLOW_INDEX = 3;
        private const int BLACK_INDEX = 4;
        /// <summary>
        /// Mono black reuses index 1, which is cyan in the colour map. Choosing the wrong map would
        /// report a cyan alarm on a black-only device.
        /// </summary>
        private const int MONO_BLACK_INDEX = 1;
        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> colorDecodedGroupIndexes;
        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> monoDecodedGroupIndexes;

        public MarkerTonerEmptyDecoder() : base(AlertCode.TonerCartridgeEmptyAlertCode, DecodedAlert.LoadTransferManufacturingAlarm)
        {
            Dictionary<int, DecodedAlert> tonerIndexes = new Dictionary<int, DecodedAlert>()
            {
                { CYAN_INDEX, DecodedAlert.LoadTonerCartridgeCyanAlarm },
                { MAGENTA_INDEX, DecodedAlert.LoadTonerCartridgeMagentaAlarm },
                { YELLOW_INDEX, DecodedAlert.LoadTonerCartridgeYellowAlarm },
                { BLACK_INDEX, DecodedAlert.LoadTonerCartridgeBlackAlarm }
            };
            colorDecodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.MarkerSupplies, tonerIndexes }
            };

            Dictionary<int, DecodedAlert> tonerMonoIndexes = new Dictionary<int, DecodedAlert>()
            {
                { MONO_BLACK_INDEX, DecodedAlert.LoadTonerCartridgeBlackAlarm },
            };
            monoDecodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.MarkerSupplies, tonerMonoIndexes }
            };
        }

        protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetDecodedGroupIndexMapping(MappingAlertParameters parameters)
        {
            // Null parameters fall back to the colour map. For example, index 3 then gives
            // LoadTonerCartridgeYellowAlarm, while on a mono device index 3 has no entry and only
            // index 1 maps, to LoadTonerCartridgeBlackAlarm.
            if (parameters != null)
            {
                return parameters.IsColor ? colorDecodedGroupIndexes : monoDecodedGroupIndexes;
            }
            return colorDecodedGroupIndexes;
        }
    }
}
