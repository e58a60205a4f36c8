/*
 * Each implementation is a round-trip pair: the shape `CreateSetValue` builds for the controller
 * must be the shape `GetProperty` later reads back. For example, `InputCustomPaper` writes to
 * index 18 and reads from index 18.
 */
using System.Linq;
using System.Net.Http;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Models;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract
{
	internal interface IPropertiesConverter
	{
		/// <summary>
		///  Converts the RequestResult from the DeviceController to the format that the UI wants
		/// </summary>
		string GetProperty(RequestResult result);

		/// <summary>
		///  Converts the value from the UI to the format that the DeviceController wants.
		/// </summary>
		object CreateSetValue(object value);
	}
}
