/*
 * Decodes toner-cartridge-missing alerts per colour. The constructor registers that code with
 * TonerCartridgeBlackIsMissing and builds a colour lookup with indexes 1 to 4 and a mono lookup
 * with index 1 only, both under marker supplies. The override returns one of them based on whether
 * the mapping parameters describe a colour device.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;

using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class MarkerTonerCartridgeMissingDecoder : BaseAlertCodeDecoder
    {
        private const int CYAN_INDEX = 1;
        private const int MAGENTA_INDEX = 2;
        private const int YELLOW_INDEX = 3;
        private const int BLACK_INDEX = 4;
        /// <summary>
        /// Index 1 means black in the mono map but cyan in the colour map, which is why the maps
        /// must not be merged into one.
        /// </summary>
        private const int MONO_BLACK_INDEX = 1;
        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> colorDecodedGroupIndexes;
        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> monoDecodedGroupIndexes;

        public MarkerTonerCartridgeMissingDecoder() : base(
            AlertCode.TonerCartridgeMissingAlertCode,
            DecodedAlert.TonerCartridgeBlackIsMissing)
        {
            Dictionary<int, DecodedAlert> tonerIndexes = new Dictionary<int, DecodedAlert>()
            {
                { CYAN_INDEX, DecodedAlert.TonerCartridgeCyanIsMissing },
                { MAGENTA_INDEX, DecodedAlert.TonerCartridgeMagentaIsMissing },
                { YELLOW_INDEX, DecodedAlert.TonerCartridgeYellowIsMissing },
                { BLACK_INDEX, DecodedAlert.TonerCartridgeBlackIsMissing }
            };
            colorDecodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.MarkerSupplies, tonerIndexes }
            };

            Dictionary<int, DecodedAlert> tonerMonoIndexes = new Dictionary<int, DecodedAlert>()
            {
                { MONO_BLACK_INDEX, DecodedAlert.TonerCartridgeBlackIsMissing },
            };
            monoDecodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.MarkerSupplies, tonerMonoIndexes }
            };
        }

        protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetDecodedGroupIndexMapping(MappingAlertParameters parameters)
        {
            // For example, index 4 with IsColor false has no mono entry, while index 1 gives
            // TonerCartridgeBlackIsMissing. With null parameters the colour map is used, so index
            // 1 decodes as TonerCartridgeCyanIsMissing.
            if (parameters != null)
            {
                return parameters.IsColor ? colorDecodedGroupIndexes : monoDecodedGroupIndexes;
            }
            return colorDecodedGroupIndexes;
        }
    }
}
