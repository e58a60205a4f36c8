/*
 * Decodes waste-installed alerts. The constructor registers that code with LoadWasteTonerBoxAlarm
 * and builds one marker-supplies lookup by group and index, which the only override returns
 * unchanged.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class OtherDecoder : BaseAlertCodeDecoder
    {
        /// <summary>
        /// Only group index 5 under marker supplies has an entry, mapped to LoadWasteTonerBottle.
        /// Other indexes in that group have none.
        /// </summary>
        private const int WASTE_ISNT_INSTALL_GROUP_INDEX = 5;
        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> decodedGroupIndexes;

        public OtherDecoder() : base(AlertCode.WasteInstalledAlertCode, DecodedAlert.LoadWasteTonerBoxAlarm)
        {
            Dictionary<int, DecodedAlert> wasteToneBox = new Dictionary<int, DecodedAlert>()
            {
                { WASTE_ISNT_INSTALL_GROUP_INDEX, DecodedAlert.LoadWasteTonerBottle }
            };
            decodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.MarkerSupplies, wasteToneBox }
            };
        }

        protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetDecodedGroupIndexMapping()
        {
            return decodedGroupIndexes;
        }
    }
}
