/*
 * Shared base for the grid extractors. It holds the device controller, property map and UI
 * converter given by the factory, and wraps each subclass's ExtractValues in Extract so an
 * exception is logged and becomes a null result. ConvertToUi lets subclasses map a raw device
 * value to its display string for a property id.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using Microsoft.Extensions.Logging;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Ioc;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract
{
    internal abstract class BaseGridExtractor : IGridPropertyExtractor
    {
        protected readonly IDeviceController controller;
        protected readonly Dictionary<int, PropertyMapEntry> propFromXml;
        protected readonly DeviceSettingsUIConverter converter;

        protected abstract List<DeviceSettingsValues> ExtractValues();
        /// <summary>
        /// The logger is resolved from the IoC container on first use, not at construction.
        /// </summary>
        protected readonly Lazy<ILogger<BaseGridExtractor>> lazyLogger = IoC.Instance().GetLazy<ILogger<BaseGridExtractor>>();
        protected ILogger<BaseGridExtractor> logger { get { return lazyLogger.Value; } }

        public List<DeviceSettingsValues> Extract()
        {
            try
            {
                // A null result here means either the subclass returned null itself or an
                // exception was caught and logged below.
                return ExtractValues();
            }
            catch (Exception ex)
            {
                logger.LogError("BaseGridExtractor occurred error during extracting values from device ex=<{0}>", ex);
                return null;
            }
        }

        public BaseGridExtractor(IDeviceController controller, DeviceSettingsUIConverter converter, Dictionary<int, PropertyMapEntry> propFromXml)
        {
            this.controller = controller;
            this.propFromXml = propFromXml;
            this.converter = converter;
        }

        protected string ConvertToUi(int id, object value)
        {
            // Yields null when the converter's result is not a string.
            return converter.ConvertToUi(id, propFromXml, value) as string;
        }
    }
}
