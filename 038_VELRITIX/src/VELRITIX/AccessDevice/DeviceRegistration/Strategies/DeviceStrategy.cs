/*
 * Holds one RegistrationDevice and runs device-level actions on it. WakeUp goes through the device
 * controller obtained for the device's adaptor parameters. Restart builds restart parameters,
 * requests the restart and then checks its result. The static GetUrl turns the device address into
 * a scheme-and-host URL. The instance methods swallow every exception, while GetUrl throws when a
 * host name resolves to no address.
 */
using System;
using System.Net;
using System.Net.Sockets;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.RestartDeviceController;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies
{
    /// <summary>
    /// Device-level steps shared by the registration controllers: wake-up, restart and the base
    /// URL of the device's web interface. Wake-up and restart failures are not errors.
    /// </summary>
    internal class DeviceStrategy
    {
        private readonly RegistrationDevice _device;

        public DeviceStrategy(RegistrationDevice device)
        {
            _device = device;
        }

        public void WakeUp()
        {
            try
            {
                DeviceController.DeviceController.GetController(_device.AdaptorParams).WakeUp();
            }
            catch (Exception)
            {
            }
        }

        public void Restart()
        {
            try
            {
                var where = new AdaptorParams(_device.AdaptorParams);
                string version = ((DeviceConnectionParams)_device.AdaptorParams).SystemFirmwareVersion;
                where.AdaptorSoapParams.VersionSystem = version.Substring(version.Length - 7);
                IRestartDeviceController restartController = RestartDeviceController.RestartDeviceController.GetRestartDeviceController(_device.AdaptorParams.GetModelName(), where);
                // Taken just before the restart request, so that CheckRestartResult measures
                // against the moment the restart was asked for.
                DateTime requestedAt = DateTime.UtcNow;
                restartController.RestartDevice();
                RestartDeviceController.RestartDeviceController.CheckRestartResult(requestedAt, false, where.AdaptorSnmpParams, _device.Id, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Base URL (scheme and host, no port) of the device's web interface.
        /// </summary>
        public static string GetUrl(RegistrationDevice device, bool useSsl)
        {
            return $"{(useSsl ? "https" : "http")}://{GetHost(device)}";
        }

        private static string GetHost(RegistrationDevice device)
        {
            if (!IPAddress.TryParse(device.AdaptorParams.IpAddress, out IPAddress address))
            {
                IPAddress[] addresses = Dns.GetHostAddresses(device.AdaptorParams.IpAddress);
                if (addresses.Length == 0)
                {
                    throw new DeviceRegistrationException(DeviceRegistrationError.ConnectionFailed);
                }

                address = addresses[0];
            }

            return address.AddressFamily == AddressFamily.InterNetworkV6 ? $"[{address}]" : address.ToString();
        }
    }
}
