/*
 * Decodes drum-cartridge-life-near-end alerts. The constructor registers that code with
 * MediaTrainingSupplyWithMaterialAlarm and builds a single lookup from group and index to a
 * per-cassette decoded alert, which the only override returns unchanged.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class MarkerOpcLifeAlmostOverDecoder : BaseAlertCodeDecoder
    {
        /// <summary>
        /// Cassette numbers are one below their group indexes: index 2 is cassette 1 and index 8 is
        /// cassette 7. Indexes 0 and 1, and anything above 8, have no entry.
        /// </summary>
        private const int CASSETE_1 = 2;
        private const int CASSETE_2 = 3;
        private const int CASSETE_3 = 4;
        private const int CASSETE_4 = 5;
        private const int CASSETE_5 = 6;
        private const int CASSETE_6 = 7;
        private const int CASSETE_7 = 8;
        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> decodedGroupIndexes;

        public MarkerOpcLifeAlmostOverDecoder() : base(AlertCode.DrumCartridgeLifeNearTheEndNotificationAlertCode, DecodedAlert.MediaTrainingSupplyWithMaterialAlarm)
        {
            Dictionary<int, DecodedAlert> drumCartridge = new Dictionary<int, DecodedAlert>()
            {
                { CASSETE_1, DecodedAlert.LoadOpcCassette1 },
                { CASSETE_2, DecodedAlert.LoadOpcCassette2 },
                { CASSETE_3, DecodedAlert.LoadOpcCassette3 },
                { CASSETE_4, DecodedAlert.LoadOpcCassette4 },
                { CASSETE_5, DecodedAlert.LoadOpcCassette5 },
                { CASSETE_6, DecodedAlert.LoadOpcCassette6 },
                { CASSETE_7, DecodedAlert.LoadOpcCassette7 }
            };
            // All cassette entries sit under the input group, so an alert under any other group
            // finds nothing in this lookup.
            decodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.Input, drumCartridge }
            };
        }

        protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetDecodedGroupIndexMapping()
        {
            return decodedGroupIndexes;
        }
    }
}
