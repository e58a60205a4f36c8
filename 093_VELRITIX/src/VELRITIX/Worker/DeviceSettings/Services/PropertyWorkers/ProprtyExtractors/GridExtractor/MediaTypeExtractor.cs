/*
 * Builds the media-type grid from three reads: the name lists from vector 5500, the weight pairs
 * from 5501 and the duplex pairs from 5503. It joins them by name into rows of name, weight and
 * duplex, each converted to its UI string. Any missing vector ends the extraction with null.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using Microsoft.Extensions.Logging;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
    internal class MediaTypeExtractor : BaseGridExtractor, IGridPropertyExtractor
    {
        internal MediaTypeExtractor(IDeviceController controller, DeviceSettingsUIConverter converter, Dictionary<int, PropertyMapEntry> propFromXml)
        : base (controller, converter, propFromXml)
        {}

        protected override List<DeviceSettingsValues> ExtractValues()
        {
            var mediaInfo = controller.GetVectorValue(5500, logger);
            // Vector 5500 must hold at least two entries; the rows are built from the first entry
            // only.
            if (mediaInfo == null || mediaInfo.Count < 2)
                return null;

            var mediaNames = mediaInfo[0] as ArrayList;
            var onlyMediaNames = mediaInfo[1] as ArrayList;
            // Null is returned here only when both entries fail the ArrayList cast.
            if (mediaNames == null && onlyMediaNames == null)
                return null;

            var mediaWeight = controller.GetVectorValue(5501, logger);
            if (mediaWeight == null)
                return null;

            try
            {
                // The first element of the weight vector is read as an int count and removed,
                // leaving only name/value pairs for the lookup. If the cast throws, the exception
                // is swallowed and the vector stays as read.
                var numberOfMediaWeights = (int)mediaWeight[0];
                mediaWeight.RemoveAt(0);
            }
            catch
            {
            }

            var mediaHasDuplex = controller.GetVectorValue(5503, logger);
            if (mediaHasDuplex == null)
                return null;

            return GetMediaTypeValues(mediaNames, mediaWeight, mediaHasDuplex);
        }

        /// <summary>
        /// Example: name "Plain" with weight pair ["Plain", w] and duplex pair ["Plain", d] becomes
        /// the row {5500: UI("Plain"), 5501: UI(w), 5503: UI(d)}. A name absent from a vector is
        /// looked up as null.
        /// </summary>
        private List<DeviceSettingsValues> GetMediaTypeValues(ArrayList xmlNames, ArrayList mediaWeight, ArrayList mediaHasDuplex)
        {
            var results = new List<DeviceSettingsValues>();
            foreach (string name in xmlNames)
            {   
                var weight = GetValueFromArrayByName(mediaWeight, name);
                var hasDuplex = GetValueFromArrayByName(mediaHasDuplex, name);
                var mediaName = ConvertToUi(5500, name);
                var mediaWeightUi = ConvertToUi(5501, weight);
                var mediaHasDuplexUi = ConvertToUi(5503, hasDuplex);

                // Only the duplex value decides whether a row is kept. A name whose duplex value
                // does not convert is dropped with a warning, while an empty weight string still
                // gives a row.
                if(string.IsNullOrEmpty(mediaHasDuplexUi))
                {
                    logger.LogWarning("GetMediaTypeValues cannot convert MediaDuplexType=<{0}>, hasDuplex={1}", 5503, hasDuplex);
                    continue;
                }
                results.Add(new DeviceSettingsValues
                {
                    {5500, mediaName},
                    {5501, mediaWeightUi},
                    {5503, mediaHasDuplexUi}
                });
            }
            return results;
        }

        /// <summary>
        /// Scans the pairs in order, comparing the string form of each pair's first element, and
        /// returns the second element of the first match.
        /// </summary>
        private object GetValueFromArrayByName(ArrayList mediaWeight, string xmlNames)
        {
            foreach (var weight in mediaWeight)
            {
                var nameValuePair = weight as ArrayList;
                if (nameValuePair[0].ToString() == xmlNames)
                    return nameValuePair[1];
            }
            return null;
        }
    }
}
