/*
 * Decodes toner-cartridge-low alerts per colour. The constructor registers that code with
 * TonerCartridgeLow and builds two marker-supplies lookups: a four-entry one for colour devices
 * and a one-entry one for mono devices. The override chooses between them from the mapping
 * parameters, so the same index can decode differently depending on the device type.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;

using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class MarkerTonerAlmostEmptyDecoder : BaseAlertCodeDecoder
    {
        private const int CYAN_INDEX = 1;
        private const int MAGENTA_INDEX = 2;
        private const int YELLOW_INDEX = 3;
        private const int BLACK_INDEX = 4;
        /// <summary>
        /// Mono black shares index 1 with cyan. The two maps are kept separate so that index 1 on a
        /// mono device reads as black rather than cyan.
        /// </summary>
        private const int MONO_BLACK_INDEX = 1;
        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> colorDecodedGroupIndexes;
        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> monoDecodedGroupIndexes;

        public MarkerTonerAlmostEmptyDecoder() : base(AlertCode.TonerCartridgeLowAlertCode, DecodedAlert.TonerCartridgeLow)
        {
            Dictionary<int, DecodedAlert> tonerIndexes = new Dictionary<int, DecodedAlert>()
            {
                { CYAN_INDEX, DecodedAlert.TonerCartridgeCyanIsEmpty },
                { MAGENTA_INDEX, DecodedAlert.TonerCartridgeMagentaIsEmpty },
                { YELLOW_INDEX, DecodedAlert.TonerCartridgeYellowIsEmpty },
                { BLACK_INDEX, DecodedAlert.TonerCartridgeBlackIsEmpty }
            };
            colorDecodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.MarkerSupplies, tonerIndexes }
            };

            Dictionary<int, DecodedAlert> tonerMonoIndexes = new Dictionary<int, DecodedAlert>()
            {
                { MONO_BLACK_INDEX, DecodedAlert.TonerCartridgeBlackIsEmpty },
            };
            monoDecodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.MarkerSupplies, tonerMonoIndexes }
            };
        }

        protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetDecodedGroupIndexMapping(MappingAlertParameters parameters)
        {
            // For example, index 1 with IsColor true gives TonerCartridgeCyanIsEmpty, and with
            // IsColor false it gives TonerCartridgeBlackIsEmpty. With null parameters the colour
            // map is used, so index 1 decodes as cyan.
            if (parameters != null)
            {
                return parameters.IsColor ? colorDecodedGroupIndexes : monoDecodedGroupIndexes;
            }
            return colorDecodedGroupIndexes;
        }
    }
}
