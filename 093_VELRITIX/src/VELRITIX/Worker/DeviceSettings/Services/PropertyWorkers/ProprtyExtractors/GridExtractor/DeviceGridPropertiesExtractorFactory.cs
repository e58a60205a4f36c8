/*
 * Picks the grid extractor for a grid id. Each new extractor gets the controller and UI converter
 * held by the factory plus the property map passed to that call, and every Get call builds a new
 * instance. Six grid ids are handled; any other id logs a warning and yields null, so callers must
 * check the result.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using Microsoft.Extensions.Logging;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using System;
using System.Collections.Generic;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
    internal class DeviceGridPropertiesExtractorFactory
    {
        protected readonly Lazy<ILogger<DeviceGridPropertiesExtractorFactory>> lazyLogger = IoC.Instance().GetLazy<ILogger<DeviceGridPropertiesExtractorFactory>>();
        private ILogger<DeviceGridPropertiesExtractorFactory> logger { get { return lazyLogger.Value; } }
        private DeviceSettingsUIConverter converter;
        protected readonly IDeviceController controller;
        public DeviceGridPropertiesExtractorFactory(IDeviceController controller, DeviceSettingsUIConverter converter)
        {
            this.controller = controller;
            this.converter = converter;
        }
        /// <summary>
        /// Example: DeviceSettingsGridId.TrayGrouping yields a TrayGroupGridExtractor, which reads
        /// vector property 20202. CassettesForGrouppingGridConverter writes the same property back
        /// for that grid.
        /// </summary>
        internal IGridPropertyExtractor Get(DeviceSettingsGridId id, Dictionary<int, PropertyMapEntry> propFromXml)
        {
            switch (id)
            {
                case DeviceSettingsGridId.MediaType: return new MediaTypeExtractor(controller, converter, propFromXml);
                case DeviceSettingsGridId.MediaInput: return new MediaInputExtractor(controller, converter, propFromXml);
                case DeviceSettingsGridId.EmailReport: return new EmailReportGridExtractor(controller, converter, propFromXml);
                case DeviceSettingsGridId.TrayGrouping: return new TrayGroupGridExtractor(controller, converter, propFromXml);
                case DeviceSettingsGridId.ScheduleDeactivatedMode: return new WeeklyTimerGridExtractor(controller, converter, propFromXml);
                case DeviceSettingsGridId.CassettesPaperConfirmation: return new CassettesPaperConfirmationGridExtractor(controller, converter, propFromXml);
                default:
                    // A new grid id needs its own case above, otherwise it reaches this warning
                    // and no values are extracted for it.
                    logger.LogWarning("ExtractProperties field has costume type (not string, int or FileName) parsing of the response should be added key=<{0}>", id);
                    return null;
            }
        }
    }
}
