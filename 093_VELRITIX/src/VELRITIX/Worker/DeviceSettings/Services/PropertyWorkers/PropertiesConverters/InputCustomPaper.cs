/*
 * Exchanges a custom paper value stored in the last slot of a 19-element vector. The value is
 * written into index 18 of an otherwise null string array, and only index 18 is read back.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Models;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters
{
	public class InputCustomPaper : IPropertiesConverter
	{
		private const int ARRAY_LENGTH = 19;

		public object CreateSetValue(object value)
		{
			// Eighteen nulls followed by the value give length 19, matching `ARRAY_LENGTH`. A null
			// `value` throws `NullReferenceException`.
			var result = new string[] { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, value.ToString() };
			return result;
		}

		public string GetProperty(RequestResult result)
		{
			// The count must be at least 19 so that index 18 exists; a null or shorter vector
			// yields null.
			if (result.VectorValue != null && result.VectorValue.Count >= ARRAY_LENGTH)
				return result.VectorValue[18].ToString();
			return null;
		}
	}
}
