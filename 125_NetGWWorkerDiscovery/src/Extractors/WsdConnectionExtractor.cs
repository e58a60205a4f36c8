/*
 * Decides a device's WSD connection state using a KmwsDeviceController built from the model name
 * and adaptor parameters. When DiscoveryHelper rejects the brand, the result is NotApplicable.
 * Otherwise a connected device is Connected, and a disconnected one counts as NotConnected only if
 * it has WSD properties and is in KMWS mode, else as NotApplicable. Exceptions during the check
 * are logged and give NotConnected.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.Ioc;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Worker.Discovery.Service;
using System;

namespace NetGW.Worker.Discovery.Extractors
{
    public class WsdConnectionExtractor
    {
        private ILogger<DeviceProxyExtractor> logger => lazyLog.Value;
        private readonly Lazy<ILogger<DeviceProxyExtractor>> lazyLog = IoC.Instance().GetLazy<ILogger<DeviceProxyExtractor>>();
        private readonly KmwsDeviceController _controller;
        private readonly string _brandName;

        public WsdConnectionExtractor(string modelName, string brandName, AdaptorParams adaptorParams)
        {
            // The controller is created here, so any exception from GetController leaves the
            // constructor rather than being caught in Extract.
            _controller = KmwsDeviceController.GetController(modelName, adaptorParams);
            _brandName = brandName;
        }

        public WsdConnection Extract()
        {
            // Each path in the try returns directly, so this variable is returned only after the
            // catch has set it to NotConnected.
            WsdConnection wsdConnection = WsdConnection.Connected;
            try
            {
                if (!DiscoveryHelper.IsJalrovik(_brandName))
                {
                    return WsdConnection.NotApplicable;
                }

                // Without WSD properties, or outside KMWS mode, a disconnected device is reported
                // as NotApplicable rather than NotConnected.
                if (!_controller.HasWsdProperties)
                {
                    return _controller.IsWsdConnected() ? WsdConnection.Connected : WsdConnection.NotApplicable;
                }

                if (!_controller.IsKmwsMode)
                {
                    return _controller.IsWsdConnected() ? WsdConnection.Connected : WsdConnection.NotApplicable;
                }

                return _controller.IsWsdConnected() ? WsdConnection.Connected : WsdConnection.NotConnected;
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"Extract(): Error occured during device proxy extraction");
                wsdConnection = WsdConnection.NotConnected;
            }

            return wsdConnection;
        }
    }
}
