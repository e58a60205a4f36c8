/*
 * Resolves a registration controller for the device and forwards register and unregister calls to
 * it. Unregistration also asks a RemoteServerManager to unregister the device id remotely,
 * blocking until that call finishes. Failures in that remote step are only logged as warnings, so
 * they never change the outcome seen by the caller.
 */
using System;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.Worker.DeviceRegistration.Services.Abstract;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc.ContainerWrapper;

namespace VELRITIX.Worker.DeviceRegistration.Services
{
	public class RegistrationService : IRegistrationService
	{
		/// <summary>
		/// Resolved from the IoC container on first use rather than when the instance is
		/// constructed.
		/// </summary>
		private readonly Lazy<ILogger<RegistrationService>> Logging = IoC.Instance().GetLazy<ILogger<RegistrationService>>();

		public void Register(RegistrationDevice device, RegistrationOptions options)
		{
			Logging.Value.LogDebug($"Register(): {device.Id}");

			IDeviceRegistrationController controller = DeviceRegistrationController.GetController(device);

			Logging.Value.LogDebug($"Register(): {device.Id}, controller={controller.GetType().Name}");

			controller.Register(options);
		}

		public void Unregister(RegistrationDevice device, RegistrationOptions options)
		{
			Logging.Value.LogDebug($"Unregister(): {device.Id}");

			IDeviceRegistrationController controller = DeviceRegistrationController.GetController(device);

			Logging.Value.LogDebug($"Unregister(): {device.Id}, controller={controller.GetType().Name}");

			controller.Unregister(options);

			// Runs only if the controller's Unregister completed without throwing.
			UnregisterDeviceRemotely(device.Id, options);
		}

		private void UnregisterDeviceRemotely(string id, RegistrationOptions options)
		{
			try
			{
				var manager = new RemoteServerManager(options);
				// Wait blocks the calling thread, and any failure of the task surfaces as an
				// exception caught below.
				manager.UnregisterAsync(new string[] {id}).Wait();
			}
			catch (Exception ex)
			{
				Logging.Value.LogWarning($"{nameof(UnregisterDeviceRemotely)}(): Operation failed due to exception: {ex}");
			}
		}
	}
}
