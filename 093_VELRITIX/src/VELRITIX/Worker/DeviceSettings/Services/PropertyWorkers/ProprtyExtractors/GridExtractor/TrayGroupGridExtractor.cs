/*
 * Reads the tray groups from vector property 20202, where each element is a list of name strings,
 * and turns each group into one grid row. GetGroupsValues is static and internal so
 * CassettesPaperConfirmationGridExtractor can reuse it with its own converter and property map.
 */
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
    internal class TrayGroupGridExtractor : BaseGridExtractor, IGridPropertyExtractor
    {
        internal TrayGroupGridExtractor(IDeviceController controller, DeviceSettingsUIConverter converter, Dictionary<int, PropertyMapEntry> propFromXml)
            : base(controller, converter, propFromXml)
        { }

        protected override List<DeviceSettingsValues> ExtractValues()
        {
            var groups = controller.GetVectorValue(20202, logger);
            if (groups == null)
                return null;

            return GetGroupsValues(groups, converter, propFromXml);
        }

        /// <summary>
        /// Each name in a group becomes an inner row under key 10000006, with its UI text taken
        /// from the converter's mapping for id 30003. The list of inner rows is then converted as a
        /// whole under 10000006 into one outer row. Example: [["A","B"],["C"]] gives two outer rows
        /// holding two and one names.
        /// </summary>
        internal static List<DeviceSettingsValues> GetGroupsValues(ArrayList groups, DeviceSettingsUIConverter converter, Dictionary<int, PropertyMapEntry> propFromXml)
        {
            var results = new List<DeviceSettingsValues>();
            // The explicit ArrayList and string types in these loops cast each element, so an
            // element of another type throws, which Extract logs and turns into null.
            foreach (ArrayList names in groups)
            {
                var namesUi = new List<DeviceSettingsValues>();
                foreach (string name in names)
                {
                    namesUi.Add(new DeviceSettingsValues {
                                    {10000006,converter.ConvertToUi(30003, propFromXml, name) }});
                }
                results.Add(new DeviceSettingsValues { { 10000006, converter.ConvertToUi(10000006, propFromXml, namesUi) } });
            }
            return results;
        }
    }
}
