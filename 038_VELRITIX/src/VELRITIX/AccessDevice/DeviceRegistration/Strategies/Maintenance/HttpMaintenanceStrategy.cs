/*
 * Enables remote maintenance on a device through plain HTTP form posts. Create picks one of two
 * concrete subclasses, which differ only in the form fields they supply through
 * BuildRequestParameters. TryEnableMaintenanceMode takes the device's base URL and posts those
 * fields to each candidate set.cgi route in turn. It stops at the first post reported as OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using NetGW.AccessDevice.DeviceRegistration.HTTP;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Maintenance
{
    internal abstract class HttpMaintenanceStrategy : MaintenanceStrategy
    {
        private readonly Lazy<ILogger<HttpMaintenanceStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpMaintenanceStrategy>>();

        protected HttpMaintenanceStrategy(RegistrationDevice device, bool ssl)
            : base(device, ssl)
        { }

        /// <summary>
        /// When isCcrx is true, the /mngset/velvirel form fields are used; when it is false, the
        /// /adv ones are used. The routes tried do not depend on this choice.
        /// </summary>
        public static HttpMaintenanceStrategy Create(RegistrationDevice device, bool isCcrx, bool ssl) =>
            isCcrx
                ? new HttpCcrxMaintenanceStrategy(device, ssl)
                : (HttpMaintenanceStrategy)new HttpCcMaintenanceStrategy(device, ssl);

        public override bool IsRegistrationSupported() => true;

        public override bool TryEnableMaintenanceMode()
        {
            _logger.Value.LogDebug("TryEnableMaintenanceMode(): Device:" + Device.Id);
            var url = DeviceStrategy.GetUrl(Device, _ssl);
            // Any stops at the first true result, so /adv/set.cgi is posted to only when the
            // /mngset/velvirel post fails. A false result means neither route accepted the post.
            var result = GetPossibleUrls(url).Any(TryEnableMaintenanceMode);
            _logger.Value.LogDebug($"TryEnableMaintenanceMode(): Device:{Device.Id}, result: {result}");
            return result;
        }

        private bool TryEnableMaintenanceMode(string url) =>
            CommandCenterHttpClient.TryOkPost(url, BuildRequestParameters());

        private IEnumerable<string> GetPossibleUrls(string baseRoute) =>
            GetPossibleRoutes().Select(route => baseRoute + route);

        /// <summary>
        /// The order matters: /mngset/velvirel is tried before /adv.
        /// </summary>
        private IEnumerable<string> GetPossibleRoutes()
        {
            yield return "/mngset/velvirel/set.cgi";
            yield return "/adv/set.cgi";
        }

        protected abstract Dictionary<string, string> BuildRequestParameters();
    }
}
