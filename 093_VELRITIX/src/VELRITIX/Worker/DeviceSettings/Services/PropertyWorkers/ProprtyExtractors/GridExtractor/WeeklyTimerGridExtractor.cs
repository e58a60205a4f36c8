/*
 * Reads the weekly energy-saving timers from device property 30000 and lays out one grid row per
 * EnergySavingTimer. Day, off-timer flag and time, and on-timer flag and time are each converted
 * by ConvertToUi under ids 30000 to 30004. A failed read is logged and gives an empty grid rather
 * than null.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using Microsoft.Extensions.Logging;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
    internal class WeeklyTimerGridExtractor : BaseGridExtractor,IGridPropertyExtractor
    {
        internal WeeklyTimerGridExtractor(IDeviceController controller, DeviceSettingsUIConverter converter, Dictionary<int, PropertyMapEntry> propFromXml)
            : base(controller, converter, propFromXml)
        { }

        protected override List<DeviceSettingsValues> ExtractValues()
        {
            var timers = GetTimers();
            if (timers == null)
                return new List<DeviceSettingsValues>();

            var results = new List<DeviceSettingsValues>();
            var resultSublist = new List<DeviceSettingsValues>();
            // The explicit element type in foreach casts each item, so an item of another type
            // throws and Extract returns null instead of a partial grid.
            foreach (EnergySavingTimer timer in timers)
            {
                results.Add(new DeviceSettingsValues {
                                {30000,ConvertToUi(30000,timer.DayOfTheWeek)},
                                {30001,ConvertToUi(30001,timer.OffTimerEnabled)},
                                {30002, ConvertToUi(30002,timer.OffTimerTime)},
                                {30003, ConvertToUi(30003,timer.OnTimerEnabled)},
                                {30004, ConvertToUi(30004,timer.OnTimerTime)}

                            });
            }
            return results;
        }
        private IEnumerable<EnergySavingTimer> GetTimers()
        {
            int key = 30000;
            var result = controller.GetProperty(key) as RequestResult;
            if (result.isError())
            {
                logger.LogWarning("GetTimers error key=<{0}>, error string=<{1}>", key, result.ErrorString);
                return null;
            }
            // The as cast yields null for any value that is not an EnergySavingTimer sequence,
            // which ExtractValues treats the same as a failed read.
            return result.getValue() as IEnumerable<EnergySavingTimer>;
        }
    }
}
