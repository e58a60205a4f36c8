using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract
{
	/// <summary>
	/// This providing belonging device conroller properties to the gird.
	/// </summary>
	internal interface IGridSettingsConverter
	{
		/// <summary>
		/// Gets the grid property identifier.
		/// </summary>
		/// <value>
		/// The grid property identifier.
		/// </value>
		DeviceSettingsGridId GridPropertyId { get; }

		/// <summary>
		/// Gets the device controller property ids which can belong to the grid.
		/// </summary>
		/// <value>
		/// The device controller property ids.
		/// </value>
		IEnumerable<int> DeviceControllerPropertyIds { get; }

		/// <summary>
		/// Gets the grid.
		/// </summary>
		/// <param name="setting">The setting.</param>
		/// <returns></returns>
		Dictionary<int, object> Convert(KeyValuePair<int, object> setting);
	}
}
