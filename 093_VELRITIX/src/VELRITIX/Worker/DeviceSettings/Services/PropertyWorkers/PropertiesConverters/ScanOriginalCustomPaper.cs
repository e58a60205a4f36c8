/*
 * Exchanges the scan original custom paper setting as a one-element int vector. The value is
 * parsed to an int on write, and element 0 is returned as text on read.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Models;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters
{
	public class ScanOriginalCustomPaper : IPropertiesConverter
	{
		public object CreateSetValue(object value)
		{
			// For example, "3" becomes `{ 3 }`. Non-numeric text throws `FormatException`, and
			// text beyond the int range throws `OverflowException`.
			int[] scanGlassSize = { int.Parse(value.ToString()) };
			return scanGlassSize;
		}

		public string GetProperty(RequestResult result)
		{
			// A null or empty vector gives null rather than throwing.
			if (result.VectorValue != null && result.VectorValue.Count >= 1)
				return result.VectorValue[0].ToString();
			else
				return null;
		}
	}
}
