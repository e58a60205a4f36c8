/*
 * Reads a device's HTTP proxy configuration through an IDeviceController and returns it as
 * ProxySettings. ExtractAsync first fetches the proxy mode string and maps it with
 * GetProxyModeType. Only for a mode other than Off does it fetch the host, port, user name and
 * password. An empty mode string marks the result with HasError, a non-empty Off or unrecognised
 * mode returns null, and exceptions are logged and rethrown.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using DeviceSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.Ioc;
using NetGW.Utility.DomainModel.DeviceRegistration;
using System;
using System.Threading.Tasks;

namespace NetGW.Worker.Discovery.Extractors
{
    public class DeviceProxyExtractor
    {
        private ILogger<DeviceProxyExtractor> logger => lazyLog.Value;
        /// <summary>
        /// The logger is resolved from the container on first use.
        /// </summary>
        private readonly Lazy<ILogger<DeviceProxyExtractor>> lazyLog = IoC.Instance().GetLazy<ILogger<DeviceProxyExtractor>>();

        private readonly IDeviceController _controller;

        public DeviceProxyExtractor(IDeviceController controller)
        {
            // A null controller is rejected at construction, so ExtractAsync can call it without
            // checks.
            _controller = controller ?? throw new ArgumentNullException(nameof(controller));
        }

        public async Task<ProxySettings> ExtractAsync()
        {
            ProxySettings proxy = null;
            try
            {
                // Every later step depends on this mode string.
                string kmwsProxy = await _controller.GetStringPropertyAsync(PropertyKey.HttpProxyMode);

                var proxyModeType = GetProxyModeType(kmwsProxy);

                logger.LogDebug($"Extract() device proxy mode is {proxyModeType}");

                // Example: "OnSame" causes four more property reads, while "Off" or an
                // unrecognised value such as "Auto" reads nothing more.
                if (proxyModeType != DeviceSettings.PROXY_MODE_TYPE.Off)
                {
                    proxy = new ProxySettings();
                    proxy.HostName = await _controller.GetStringPropertyAsync(PropertyKey.HttpProxyAddress);
                    proxy.Port = await _controller.GetIntegerPropertyAsync(PropertyKey.HttpProxyPort);
                    proxy.UserName = await _controller.GetStringPropertyAsync(PropertyKey.HttpProxyUserName);
                    proxy.Password = await _controller.GetStringPropertyAsync(PropertyKey.HttpProxyPassword);

                    logger.SecureLogDebug($"Extract(): Extrated proxy settings {$"{proxy.HostName}:{proxy.Port}":secure}");
                }

                // An empty or null mode maps to Off, so proxy is still null here, and the caller
                // gets a ProxySettings whose only set field is HasError.
                if (string.IsNullOrEmpty(kmwsProxy))
                {
                    proxy = proxy ?? new ProxySettings();
                    proxy.HasError = true;
                }
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"Extract(): Error occured during device proxy extraction");
                throw;
            }

            return proxy;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and every other value, including "off" or null,
        /// falls back to Off.
        /// </summary>
        public DeviceSettings.PROXY_MODE_TYPE GetProxyModeType(string value)
        {
            switch (value)
            {
                case "Off":
                    return DeviceSettings.PROXY_MODE_TYPE.Off;
                case "OnDifferent":
                    return DeviceSettings.PROXY_MODE_TYPE.OnDifferent;
                case "OnSame":
                    return DeviceSettings.PROXY_MODE_TYPE.OnSame;
                default:
                    return DeviceSettings.PROXY_MODE_TYPE.Off;
            }
        }
    }
}
