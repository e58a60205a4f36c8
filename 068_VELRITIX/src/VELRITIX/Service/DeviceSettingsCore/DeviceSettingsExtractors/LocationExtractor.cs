/*
 * Reads and writes one device string property, id 5002, through the device controller.
 * ExtractProperties picks it out of the batch of results gathered for PropertiesToExtract, and
 * SetProperty writes a new value and reports whether the device accepted it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Utility.Common.Logging.Concrete;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
	public class LocationExtractor : ParallelPropertiesExtractor<string>, IDevicePropertiesSetter<string>
	{
		private readonly Lazy<ILogger<LocationExtractor>> _logger = IoC.Instance().GetLazy<ILogger<LocationExtractor>>();
		private ILogger<LocationExtractor> Logger => _logger.Value;

		public LocationExtractor(IDeviceController controller, string ipAddress) : base(controller, ipAddress)
		{
		}

		public override HashSet<int> PropertiesToExtract => _propertiesToExtract;

		/// <summary>
		/// The only id requested, shared by all instances; SetProperty writes to the same id.
		/// </summary>
		private static readonly HashSet<int> _propertiesToExtract = 
			new HashSet<int> {5002};

		public override string ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
		{
			Logger.LogDebug("Start get device location. Ip - {0}", ip);
			string location = controller.GetStringProperty(hashResult, 5002);
			Logger.LogDebug("Finished get device location. Ip - {0}", ip);

			return location;
		}

		public bool SetProperty(string location)
		{
			Logger.LogDebug("Start set device location. Ip - {0}, location - {1}", ip, location);
			// Null is sent as an empty string, so passing null clears the value rather than
			// skipping the write.
			if (location == null)
			{
				location = string.Empty;
			}

			var result = controller.SetProperty(5002, location) as RequestResult;

			// Also reached when the controller returns a result of another type, since the as cast
			// yields null.
			if (result == null)
			{
				Logger.LogDebug("SetProperty RequestResult for setting DeviceProperty.DEV_SYSLOCATION is null");
				return false;
			}

			Logger.LogDebug("Finished set device location. Ip - {0}, location - {1}", ip, location);
			return !result.isError();
		}
	}
}
