/*
 * Writes a panel function key as a two-element string array, with the value first and an empty
 * string second. Reading returns the first element of whatever enumerable the result's value
 * holds.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Models;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters
{
	public class PanelFunctionKey : IPropertiesConverter
	{
		public object CreateSetValue(object value)
		{
			return new string[] { value.ToString(), string.Empty };
		}

		public string GetProperty(RequestResult result)
		{
			var enumerable = result.getValue() as IEnumerable;
			if (enumerable != null)
			{
				var enumerator = enumerable.GetEnumerator();

				// An empty sequence, a null first element, or a value that is not enumerable all
				// yield null.
				if (enumerator.MoveNext() && enumerator.Current != null)
				{
					return enumerator.Current.ToString();
				}
			}
			return null;
		}
	}
}
