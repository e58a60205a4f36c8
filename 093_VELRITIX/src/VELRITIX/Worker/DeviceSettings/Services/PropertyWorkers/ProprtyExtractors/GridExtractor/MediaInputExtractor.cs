/*
 * Reads the media-input grid from three parallel device vectors, 5400, 5401 and 5402, and zips
 * them by index into one row per input, with each value converted to its UI string. If any vector
 * is missing, null is returned. If their counts differ, a warning is logged and null is returned
 * as well.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using Microsoft.Extensions.Logging;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
    internal class MediaInputExtractor : BaseGridExtractor
    {
        internal MediaInputExtractor(IDeviceController controller, DeviceSettingsUIConverter converter, Dictionary<int, PropertyMapEntry> propFromXml)
           : base(controller, converter, propFromXml)
        { }

        protected override List<DeviceSettingsValues> ExtractValues()
        {
            var inputModelIds = controller.GetVectorValue(5400, logger);
            var inputSizes = controller.GetVectorValue(5401, logger);
            var inputNames = controller.GetVectorValue(5402, logger);
            if (inputModelIds == null || inputSizes == null || inputNames == null)
                return null;

            // The vectors are matched only by position, so all three must have the same length.
            // Example: counts 3, 3 and 2 log a warning and give null rather than a grid with a
            // misaligned third row.
            if (inputModelIds.Count != inputSizes.Count || inputModelIds.Count != inputNames.Count)
            {
                logger.LogWarning("ExtractMediInput incorrect count inputModelName={0}, inputPaperSize={1}, inputMediType={2}", inputModelIds.Count, inputSizes.Count, inputNames.Count);
                return null;
            }
            var results = new List<DeviceSettingsValues>();
            for (int i = 0; i < inputModelIds.Count; i++)
            {
                results.Add(new DeviceSettingsValues
                {
                    {5400, ConvertToUi(5400,inputModelIds[i])},
                    {5401, ConvertToUi(5401,inputSizes[i])},
                    {5402, ConvertToUi(5402,inputNames[i])},
                });
            }
            return results;
        }
    }
}
