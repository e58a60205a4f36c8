/*
 * Carries out registration or unregistration of a single device for the worker. It parses the JSON
 * parameter string into RegisterDevicesInfo, builds RegistrationOptions and a RegistrationDevice
 * from it, and hands both to IRegistrationService. Only then does it record the new management
 * status through IDeviceDataAccess. Because the store is updated only after the service call
 * returns, a failed operation leaves the stored status unchanged. Both public methods catch every
 * exception and turn it into an OperationStatusInfo, so callers receive a status instead of an
 * exception.
 */
using System;
using System.Text;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Worker.DeviceRegistration.Services.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using VELRITIX.Utility.DomainModel.RegisterDevice;
using VELRITIX.Utility.DomainModel.RegisterDevice.Enum;

namespace VELRITIX.Worker.DeviceRegistration.Services
{
	public class DeviceRegistrationWorkerService : WorkerServiceExtension, IDeviceRegistrationWorkerService
	{
		private readonly ILogger<DeviceRegistrationWorkerService> Logging;
		private readonly IDeviceDataAccess _deviceDataAccess;
		private readonly IRegistrationService _registrationService;
		/// <summary>
		/// Static and shared by every instance. It decrypts the account and proxy passwords taken
		/// from the parameters.
		/// </summary>
		private static IEncryption encryption = EncryptWithRijndaelAlgorithm.Instance;

		public DeviceRegistrationWorkerService(IDeviceDataAccess deviceDataAccess,
			IRegistrationService registrationService,
			ILogger<DeviceRegistrationWorkerService> logger)
		{
			_deviceDataAccess = deviceDataAccess;
			_registrationService = registrationService;
			Logging = logger;
		}

		/// <summary>
		/// Returns Success only when parsing, option building, Register and the status update all
		/// complete without throwing. The device id is passed through LogProtector.Hash before it
		/// is written to any log.
		/// </summary>
		public OperationStatusInfo RegisterDevice(string deviceId, DeviceAdaptorParams deviceAdaptorParams, string parameters)
		{
			try
			{
				Logging.LogDebug($"{nameof(RegisterDevice)}() started: {LogProtector.Hash(deviceId)}");

				var parametersJson = JsonHelpers.CreateFromJsonString<RegisterDevicesInfo>(parameters);

				var options = CreateRegistrationOptions(parametersJson);
				var device = CreateRegistrationDevice(deviceId, deviceAdaptorParams, parametersJson);

				_registrationService.Register(device, options);
				// Reached only if Register did not throw. The server URL from the parsed options
				// is stored together with the registered status.
				_deviceDataAccess.SetManagementStatusRegistered(deviceId, options.ServerUrl);

				return OperationStatusInfo.Success;
			}
			catch (DeviceRegistrationException ex)
			{
				// This handler sits before the general Exception handler so that the Error code of
				// a registration exception reaches the converter instead of becoming UnknownError.
				Logging.LogError($"Exception in device registration worker service caught during registering device: {LogProtector.Hash(deviceId)}. Exception: {ex}");
				return DeviceRegistrationExceptionConverter.Convert(ex.Error);
			}
			catch (Exception ex)
			{
				// Any other failure, such as a parse or decrypt error or a failing status update,
				// is reported as UnknownError.
				Logging.LogError($"Exception caught during registering device: {LogProtector.Hash(deviceId)}. Exception: {ex}");
				return OperationStatusInfo.UnknownError;
			}
		}

		/// <summary>
		/// Same sequence as RegisterDevice, but it calls Unregister and then marks the device
		/// unregistered, with no server URL stored.
		/// </summary>
		public OperationStatusInfo UnregisterDevice(string deviceId, DeviceAdaptorParams deviceAdaptorParams, string parameters)
		{
			try
			{
				Logging.LogDebug($"{nameof(UnregisterDevice)}() started: {LogProtector.Hash(deviceId)}");

				var parametersJson = JsonHelpers.CreateFromJsonString<RegisterDevicesInfo>(parameters);

				var options = CreateRegistrationOptions(parametersJson);
				var device = CreateRegistrationDevice(deviceId, deviceAdaptorParams, parametersJson);

				_registrationService.Unregister(device, options);
				// Reached only if Unregister did not throw.
				_deviceDataAccess.SetManagementStatusUnregistered(deviceId);

				return OperationStatusInfo.Success;
			}
			catch (DeviceRegistrationException ex)
			{
				Logging.LogError($"Exception in device registration worker service caught during unregistering device: {LogProtector.Hash(deviceId)}. Exception: {ex}");
				return DeviceRegistrationExceptionConverter.Convert(ex.Error);
			}
			catch (Exception ex)
			{
				Logging.LogError($"Exception caught during unregistering device: {LogProtector.Hash(deviceId)}. Exception: {ex}");
				return OperationStatusInfo.UnknownError;
			}
		}

		/// <summary>
		/// Credentials are built only when both Username and Password are non-empty. For example, a
		/// username with an empty password gives null Credentials, and no decryption is attempted.
		/// </summary>
		private RegistrationOptions CreateRegistrationOptions(RegisterDevicesInfo json)
		{
			var options = new RegistrationOptions
			{
				AccessCode = json.AccessCode,
				ServerUrl = json.ServerUrl,
				Credentials = string.IsNullOrEmpty(json.Username) || string.IsNullOrEmpty(json.Password)
					? null
					: new RegistrationCredentials
					{
						UserName = json.Username,
						Password = encryption.Decrypt(json.Password)
					},
				Proxy = CreateRegistrationProxy(json)
			};

			return options;
		}
		/// <summary>
		/// Id and adaptor parameters are passed through unchanged. The WSDL credentials are fixed
		/// values and are not taken from the JSON.
		/// </summary>
		private RegistrationDevice CreateRegistrationDevice(string id, DeviceAdaptorParams adaptorParams, RegisterDevicesInfo json)
		{
			var device = new RegistrationDevice
			{
				Id = id,
				AdaptorParams = adaptorParams,
				WsdlCredentials = new RegistrationCredentials { UserName = "RSAdmin", Password = "<wsdl-password>" }
			};

			return device;
		}
		/// <summary>
		/// Only ProxyType.Custom produces a proxy. Its host, port and username are copied from
		/// json.Proxy, and its password is decrypted. None and any other value leave Proxy null.
		/// </summary>
		private RegistrationProxy CreateRegistrationProxy(RegisterDevicesInfo json)
		{
			switch (json.ProxyType)
			{
				case ProxyType.None:
					return null;
				// This branch reads json.Proxy directly, so a Custom type with a null Proxy throws
				// a NullReferenceException. The public methods report that exception as
				// UnknownError.
				case ProxyType.Custom:
					return new RegistrationProxy
					{
						Host = json.Proxy.Host,
						Port = json.Proxy.Port,
						UserName = json.Proxy.Username,
						Password = encryption.Decrypt(json.Proxy.Password)
					};
				default:
					return null;
			}
		}
	}
}
