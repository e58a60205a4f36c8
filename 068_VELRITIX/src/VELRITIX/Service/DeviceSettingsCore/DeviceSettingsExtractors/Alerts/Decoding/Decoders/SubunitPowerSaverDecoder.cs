/*
 * Decodes PowerSaveMode alerts with a fixed two-level table, keyed by alert group and then by
 * index, built once per instance. Only GeneralPrinter index 0 is listed, mapping to IdleStandby,
 * which is also the value handed to the base constructor.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using System.Collections.Generic;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class SubunitPowerSaverDecoder : BaseAlertCodeDecoder
    {
        private const int GROUP_INDEX = 0;

        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> decodedGroupIndexes;

        public SubunitPowerSaverDecoder() : base(AlertCode.PowerSaveMode, DecodedAlert.IdleStandby)
        {
            decodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
            {
                {
                    AlertGroup.GeneralPrinter,
                    new Dictionary<int, DecodedAlert>
                    {
                        { GROUP_INDEX, DecodedAlert.IdleStandby }
                    }
                }
            };
        }

        /// <summary>
        /// The parameters are never read. Every call returns the same dictionary instance, so any
        /// change a caller makes to it affects later lookups.
        /// </summary>
        protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetDecodedGroupIndexMapping(MappingAlertParameters parameters)
            => decodedGroupIndexes;
    }
}
