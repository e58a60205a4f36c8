/*
 * Finds the registration status by fetching a configuration page from the device's web interface
 * and searching its text for status markers. GetStatus tries the configured scheme first and then
 * the other, and on each scheme tries the newer page before the older one. The first page that
 * shows a marker decides the result. Unknown comes back when no page could be fetched or no page
 * showed a marker.
 */
using System;
using Microsoft.Extensions.Logging;
using NetGW.AccessDevice.DeviceRegistration.HTTP;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Models;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Status
{
    /// <summary>
    /// Reads the registration state from the device's web interface. IsCcrxNew tells whether the
    /// device serves the newer configuration page layout.
    /// </summary>
    internal class HttpCheckStatusStrategy : CheckStatusStrategy
    {
        private const string NewLayoutRoute = "/dvcinfo/dvcconfig/DvcConfig_Config.htm";
        private const string OldLayoutRoute = "/start/StatPtrGen.htm";

        private readonly Lazy<ILogger<HttpCheckStatusStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpCheckStatusStrategy>>();

        public HttpCheckStatusStrategy(RegistrationDevice device)
            : base(device)
        {
        }

        public bool IsCcrxNew { get; private set; }

        public override RegistrationStatus GetStatus()
        {
            // Configured scheme first: with IsUseSSL false, the order is http, then https.
            foreach (bool useSsl in new[] { Device.AdaptorParams.IsUseSSL, !Device.AdaptorParams.IsUseSSL })
            {
                string url = DeviceStrategy.GetUrl(Device, useSsl);
                if (CommandCenterHttpClient.TryOkGet(url + NewLayoutRoute, out var response))
                {
                    // This is the only assignment, so once the flag is true it stays true for this
                    // instance.
                    IsCcrxNew = true;
                }
                else if (!CommandCenterHttpClient.TryOkGet(url + OldLayoutRoute, out response))
                {
                    continue;
                }

                string page = response.Content.ReadAsStringAsync().Result;
                _logger.Value.LogDebug($"GetStatus(): Device:{Device.Id}, IsCcrxNew={IsCcrxNew}");
                // A page carrying neither marker does not end the loop, and the other scheme is
                // still tried.
                if (page.Contains("REGS_ESTABLISH"))
                {
                    return RegistrationStatus.Registered;
                }

                if (page.Contains("REGS_NOREGI"))
                {
                    return RegistrationStatus.NotRegistered;
                }
            }

            return RegistrationStatus.Unknown;
        }
    }
}
