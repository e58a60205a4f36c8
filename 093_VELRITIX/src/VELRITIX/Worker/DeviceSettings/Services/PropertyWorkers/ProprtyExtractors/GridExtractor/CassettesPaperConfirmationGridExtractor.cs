/*
 * Builds the paper-confirmation grid from two device reads. The tray groups from vector property
 * 20202 are turned into rows by TrayGroupGridExtractor.GetGroupsValues, and one extra row holding
 * the UI form of property 5425 is added after them.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
    internal class CassettesPaperConfirmationGridExtractor : BaseGridExtractor, IGridPropertyExtractor
    {
        internal CassettesPaperConfirmationGridExtractor(IDeviceController controller, DeviceSettingsUIConverter converter, Dictionary<int, PropertyMapEntry> propFromXml)
            : base(controller, converter, propFromXml)
        { }

        protected override List<DeviceSettingsValues> ExtractValues()
        {
            var grouppedNames = controller.GetVectorValue(20202, logger);           
            // Without the group list there is nothing to build, so the 5425 read is skipped.
            if (grouppedNames == null)
                return null;

            var results = TrayGroupGridExtractor.GetGroupsValues(grouppedNames, converter, propFromXml);

            var paperConfResult = controller.GetProperty(5425) as RequestResult;
            // A failed 5425 read still returns the group rows, just without the confirmation row.
            if (!paperConfResult.isError())
            {
                var value = paperConfResult.getValue();
                results.Add(new DeviceSettingsValues { {5425, ConvertToUi(5425, value)} });
            }
            return results;
        }
    }
}
