/*
 * Declares a parameterless source of grid rows, returned as the `DeviceSettingsValues` list shape
 * that the grid converters consume as input.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract
{
	internal interface IGridPropertyExtractor
	{
		List<DeviceSettingsValues> Extract();
	}
}
