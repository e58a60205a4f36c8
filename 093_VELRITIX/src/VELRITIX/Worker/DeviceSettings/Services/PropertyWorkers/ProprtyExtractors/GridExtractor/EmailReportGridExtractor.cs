/*
 * Reads the e-mail report settings from device property 31300 and lays out one grid row per
 * ReportEmailSetting. Subject, recipient address and schedule interval go in as raw device values.
 * Each of the eight event-report flags is passed through ConvertToUi under its own id, from
 * 10000008 to 10000015.
 */
using System.Collections.Generic;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using Microsoft.Extensions.Logging;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
    internal class EmailReportGridExtractor : BaseGridExtractor, IGridPropertyExtractor
    {
        internal EmailReportGridExtractor(IDeviceController controller, DeviceSettingsUIConverter converter, Dictionary<int, PropertyMapEntry> propFromXml)
            : base(controller, converter, propFromXml)
        { }

        protected override List<DeviceSettingsValues> ExtractValues()
        {
            var settings = GetSettings();
            if (settings == null)
                return new List<DeviceSettingsValues>();

            var results = new List<DeviceSettingsValues>();
            // The explicit element type in foreach casts each item, so an item of another type
            // throws, which Extract logs and turns into null.
            foreach (ReportEmailSetting s in settings)
            {
                // The three text fields skip ConvertToUi, so they keep the device's raw values.
                results.Add(new DeviceSettingsValues {
                            {31301,s.Subject},
                            {31300,s.RecipientEmailAddress},
                            {31303,s.ScheduledReportInterval},
                            {10000008,ConvertToUi(10000008,s.EventReportItems.AddPaper)},
                            {10000009, ConvertToUi(10000009,s.EventReportItems.LowToner)},
                            {10000010, ConvertToUi(10000010,s.EventReportItems.AddToner)},
                            {10000011, ConvertToUi(10000011,s.EventReportItems.CoverOpen)},
                            {10000012, ConvertToUi(10000012,s.EventReportItems.PaperJam)},
                            {10000013, ConvertToUi(10000013,s.EventReportItems.AllOtherErrors)},
                            {10000014, ConvertToUi(10000014,s.EventReportItems.AlmostFullWasteTonerBox)},
                            {10000015, ConvertToUi(10000015,s.EventReportItems.FullWasteTonerBox)}
                        });
            }
            return results;
        }
        private IEnumerable<ReportEmailSetting> GetSettings()
        {
            int key = 31300;
            var result = controller.GetProperty(key) as RequestResult;
            if (result.isError())
            {
                logger.LogWarning("GetSettings error key=<{0}>, error string=<{1}>", key, result.ErrorString);
                return null;
            }
            return result.getValue() as IEnumerable<ReportEmailSetting>;
        }
    }
}
