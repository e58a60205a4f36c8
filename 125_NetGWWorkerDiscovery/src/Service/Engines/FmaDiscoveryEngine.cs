/*
 * Discovers devices attached over USB to a host and turns each one into a DiscoveredDeviceInfo.
 * GetInitialDeviceDataAsync builds adaptor parameters from the IP and connection params, gets a
 * USB controller from the factory, and then reads properties for every serial number the
 * controller reports. It skips any serial whose generated device id is in the deleted list. The
 * factory and logger come lazily from the IoC container, and the result also carries a
 * DiscoveryTarget built from the first kept device and an engine flag.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security.Logger;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.Ioc;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Worker.Discovery.Service.Abstract;
using NetGW.Worker.Discovery.Service.Exceptions;
using NetGW.Worker.Discovery.Service.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using OBROVIK.Utility.Common.Security;

namespace NetGW.Worker.Discovery.Service.Engines
{
    internal class FmaDiscoveryEngine : IJalrovikDiscoveryEngine
    {
        /// <summary>
        /// These are property ids passed to controller.GetPropertyAsync. Each read casts the
        /// returned object with as, so a value of another type becomes null instead of throwing.
        /// </summary>
        private const int ModelNameProperty = 5003;
        private const int BaseModelNameProperty = 5004;
        private const int HardwareProcessTypeProperty = 5006;
        private const int ControlBoardVersionProperty = 5014;
        private const int BackEndVersionProperty = 5015;
        private const int MacAddressProperty = 5016;
        private const int DeviceNameProperty = 5021;
        private const int BrandNameProperty = 5041;
        private const int OemBrandNameProperty = 5117;
        private const int DuplexerProperty = 5187;

        /// <summary>
        /// Lazy&lt;T&gt; defers resolving the logger and the factory from the IoC container until
        /// logger or factory is first read.
        /// </summary>
        private readonly Lazy<ILogger<FmaDiscoveryEngine>> lazyLog = IoC.Instance().GetLazy<ILogger<FmaDiscoveryEngine>>();
        private readonly Lazy<IDeviceControllerFactory> lazyFactory = IoC.Instance().GetLazy<IDeviceControllerFactory>();
        private ILogger<FmaDiscoveryEngine> logger => lazyLog.Value;
        private IDeviceControllerFactory factory => lazyFactory.Value;

        /// <summary>
        /// Returns an already completed true for any address and parameters, without sending any
        /// request to the host.
        /// </summary>
        public Task<bool> CheckSnmpResponceAsync(IPAddress ipAddress, DeviceConnectionParams connectionParams)
        {
            return Task.FromResult(true);
        }

        public async Task<(List<DiscoveredDeviceInfo> devices, DiscoveryTarget target, string fmaEngine)> GetInitialDeviceDataAsync(IPAddress ipAddress, DeviceConnectionParams connectionParams, IReadOnlyCollection<string> deletedDeviceIds)
        {
            logger.SecureLogDebug($"GetInitialDeviceData(): Starting Fma USB discovery on host {ipAddress:secure}");
            var devices = new List<DiscoveredDeviceInfo>();
            var adaptorParams = DiscoveryHelper.ConnectionParamsToAdaptorParams(connectionParams, ipAddress);
            var controller = factory.GetUsbController(DeviceControllerFactoryContext.Empty, adaptorParams);
            // A null controller ends discovery for the whole host with an exception before any
            // serial is read.
            if (controller is null)
            {
                throw new Exception("Could not create USB controller");
            }

            var serialNumbers = controller.GetSerialNumbers();
            // Computed from every reported serial before the deleted filter, so it is "YES" even
            // when all devices are later skipped. With no serials it is null, and devices stays
            // empty.
            var fmaEngine = serialNumbers.Count() > 0 ? "YES" : null;
            foreach (var serialNumber in serialNumbers)
            {
                logger.LogDebug($"GetInitialDeviceData(): Processing discovered USB device serial: {LogProtector.Hash(serialNumber)}");

                // Only brand, MAC and OEM brand are read before the deleted check, because the
                // device id depends on them; the other properties are fetched only for kept
                // devices. Dashes in the MAC become colons, so 00-1A-2B becomes 00:1A:2B, and a
                // null or non-string value stays null.
                var device = new DeviceModel
                {
                    ConnParams = new DeviceConnectionParams(),
                    Firmware = new DeviceFirmware(),
                    IsConnectedViaLocalDeviceAgent = true,
                    SerialNumber = serialNumber,
                    BrandName = await controller.GetPropertyAsync(serialNumber, BrandNameProperty) as string,
                    MACAddress = (await controller.GetPropertyAsync(serialNumber, MacAddressProperty) as string)?.Replace('-', ':'),
                    OemBrandName = await controller.GetPropertyAsync(serialNumber, OemBrandNameProperty) as string
                };

                var isJalrovik = DiscoveryHelper.IsJalrovik(device.BrandName); 
                // OEM only when the brand is Jalrovik but a different, non-empty OEM brand is
                // reported.
                var isJalrovikOem = isJalrovik && !string.IsNullOrEmpty(device.OemBrandName) && !DiscoveryHelper.IsJalrovik(device.OemBrandName);

                var isAltaLink = false;
                // The id is built before the deleted check because that check compares against it.
                // isAltaLink is always false for devices found here.
                device.DeviceId = DiscoveryHelper.GenerateDeviceId(isJalrovik, isJalrovikOem, isAltaLink, false, serialNumber, device.MACAddress, device.IsConnectedViaLocalDeviceAgent);
                // A previously deleted device is skipped; the other devices on the host are still
                // reported.
                if (deletedDeviceIds.Any(d => d == device.DeviceId)) //discovered device was previously deleted
                {
                    // The IP is protected and the device id hashed before either goes into the log
                    // message.
                    var ipProtected = SensitiveValuesProtection.GetProtectedValue(ipAddress.ToString());
                    var msg = $"IP address {ipProtected} was skipped during discovering for a device with id = {LogProtector.Hash(device.DeviceId)} has been deleted";
                    logger.LogDebug($"GetInitialDeviceDataAsync(): {msg}");
                    continue;
                }

                device.BaseModelName = await controller.GetPropertyAsync(serialNumber, BaseModelNameProperty) as string;
                device.ModelName = await controller.GetPropertyAsync(serialNumber, ModelNameProperty) as string;
                device.IpAddress = ipAddress.ToString();
                // Stores a sortable form of the same address from IpHelper next to the plain
                // string form.
                device.SortableIpAddress = IpHelper.GetConvertedIpAddress(ipAddress);
                // The controller's status value is cast straight to DeviceStatus, so its numbering
                // has to line up with that enum.
                device.Status = (DeviceStatus)await controller.GetDeviceStatusAsync(serialNumber);
                device.HostName = await controller.GetPropertyAsync(serialNumber, DeviceNameProperty) as string;
                device.Firmware.SystemFirmware = await controller.GetPropertyAsync(serialNumber, ControlBoardVersionProperty) as string;
                device.Firmware.EngineFirmware = await controller.GetPropertyAsync(serialNumber, BackEndVersionProperty) as string;

                // True whenever the property comes back as an int, whatever its value (0
                // included). Null or any other type gives false.
                device.IsDuplexSupported = (await controller.GetPropertyAsync(serialNumber, DuplexerProperty) as int?).HasValue;
                // The match is case-sensitive: only the exact string "Color" sets true, while
                // null, "color" or anything else gives false.
                device.IsColorSupported = await controller.GetPropertyAsync(serialNumber, HardwareProcessTypeProperty) as string == "Color";

                // RegistrationType stays NotSet and the connection type is UsbFma. Controller and
                // ProxySettings are left unset.
                var discoveredDevice = new DiscoveredDeviceInfo
                {
                    Device = device,
                    RegistrationType = RegistrationType.NotSet,
                    ConnectionType = ConnectionType.UsbFma,
                    IsWsdlSupported = false,
                    WsdConnection = WsdConnection.Invalid
                };
                devices.Add(discoveredDevice);
            }
            // Uses the first kept device, so deleted serials never feed the target. When no device
            // is kept, all three fields are null.
            var target = new DiscoveryTarget
            {
                ModelName = devices.FirstOrDefault()?.Device.ModelName,
                HostName = devices.FirstOrDefault()?.Device.HostName,
                SerialNumber = devices.FirstOrDefault()?.Device.SerialNumber,
            };
            return (devices, target, fmaEngine);
        }
    }
}
