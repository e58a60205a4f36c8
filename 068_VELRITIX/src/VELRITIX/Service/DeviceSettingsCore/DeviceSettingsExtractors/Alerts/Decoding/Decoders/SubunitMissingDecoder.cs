/*
 * Decodes SubunitMissing alerts through a two-level lookup, first by alert group and then by index
 * within that group. The table is built once in the constructor and returned by the mapping
 * override. Only MarkerSupplies index 5 is mapped, to DetailWasteInkCanisterUnset, which is the
 * same value passed to the base constructor.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using System.Collections.Generic;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal class SubunitMissingDecoder : BaseAlertCodeDecoder
    {
        /// <summary>
        /// Index inside the MarkerSupplies group. It is used only as a key of the table built in
        /// the constructor.
        /// </summary>
        private const int WASTE_ISNT_INSTALL_GROUP_INDEX = 5;

        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> decodedGroupIndexes;

        public SubunitMissingDecoder() : base(AlertCode.SubunitMissing, DecodedAlert.DetailWasteInkCanisterUnset)
        {
            decodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
            {
                {
                    AlertGroup.MarkerSupplies,
                    new Dictionary<int, DecodedAlert>
                    {
                        { WASTE_ISNT_INSTALL_GROUP_INDEX, DecodedAlert.DetailWasteInkCanisterUnset }
                    }
                }
            };
        }

        protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetDecodedGroupIndexMapping()
            => decodedGroupIndexes;
    }
}
