/*
 * Decodes media-jam alerts into a jam location. The constructor registers the jam code with
 * MediaJamAlert and builds three lookups: one by group and index, one by group alone, and one by
 * index alone. The three overrides return these lookups unchanged. Index values only have meaning
 * together with their group, since index 1 decodes differently under input and under cover.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal sealed class PaperJamDecoder : BaseAlertCodeDecoder
    {
        private const int FINISHER = 2;
        private const int MP_TRAY = 1;
        /// <summary>
        /// The negative index is kept in its own index-only map, so -1 maps to
        /// DocumentProcessorJamAlarm with no group attached.
        /// </summary>
        private const int DOCUMENT_PROCESSOR_INDEX = -1;
        private const int OTHER_FINISHER = 7;

        private IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> decodedGroupIndexes;
        private IDictionary<AlertGroup, DecodedAlert> decodedGroup;
        private IDictionary<int, DecodedAlert> indexMapping;

        public PaperJamDecoder() : base(
            AlertCode.MediaJamAlertCode,
            DecodedAlert.MediaJamAlert)
        {
            Dictionary<int, DecodedAlert> paperSourceInDevice = new Dictionary<int, DecodedAlert>()
            {
                { MP_TRAY, DecodedAlert.MPTrayPaperJamAlarm }
            };
            // Indexes 2 and 7 under the output group both decode to FinisherJamAlarm. The output
            // group has no entry in the group-only decodedGroup map.
            Dictionary<int, DecodedAlert> paperSourceInFinisher = new Dictionary<int, DecodedAlert>()
            {
                { FINISHER, DecodedAlert.FinisherJamAlarm },
                { OTHER_FINISHER, DecodedAlert.FinisherJamAlarm }
            };
            // For example, index 1 under the input group gives MPTrayPaperJamAlarm, while the same
            // index 1 under the cover group gives FrontCoverJamAlarm.
            Dictionary<int, DecodedAlert> paperSourceInCover = new Dictionary<int, DecodedAlert>()
            {
                { MP_TRAY, DecodedAlert.FrontCoverJamAlarm }
            };
            decodedGroupIndexes = new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>()
            {
                { AlertGroup.Input, paperSourceInDevice },
                { AlertGroup.Output, paperSourceInFinisher },
                { AlertGroup.Cover, paperSourceInCover }
            };
            // Group-only entries exist for input and cover but not for output.
            decodedGroup = new Dictionary<AlertGroup, DecodedAlert>()
            {
                { AlertGroup.Input, DecodedAlert.InternalJamAlarm },
                { AlertGroup.Cover, DecodedAlert.CoverJamAlarm }
            };
            indexMapping = new Dictionary<int, DecodedAlert>()
            {
                { DOCUMENT_PROCESSOR_INDEX, DecodedAlert.DocumentProcessorJamAlarm }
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

        protected override IDictionary<int, DecodedAlert> GetDecodedGroupIndex()
        {
            return indexMapping;
        }
    }
}
