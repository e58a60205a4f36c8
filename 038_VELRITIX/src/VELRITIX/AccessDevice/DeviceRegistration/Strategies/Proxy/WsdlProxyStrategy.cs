/*
 * Brings a device's HTTP proxy setting in line with the requested RegistrationProxy through its
 * SOAP settings service. Construction first checks that the device reports HTTP proxy capability
 * and throws if it does not. SetProxy reads the current proxy entry and returns without writing
 * when it already matches. When no proxy was requested, it turns the proxy off. Otherwise it fills
 * in host, port and, optionally, the RM-service account, then writes the whole entry back. Missing
 * or unsuccessful responses become a DeviceRegistrationException.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Proxy
{
    internal class WsdlProxyStrategy : ProxyStrategy
    {
        private readonly DeviceSettingService _deviceSettingService;
        private readonly Lazy<ILogger<WsdlProxyStrategy>> _logger = IoC.Instance().GetLazy<ILogger<WsdlProxyStrategy>>();

        internal WsdlProxyStrategy(RegistrationDevice device, RegistrationProxy proxy, DeviceSettingService deviceSettingService)
            : base(device, proxy)
        {
            _deviceSettingService = deviceSettingService;
            // Running the check here makes an unsupported device fail at construction rather than
            // when SetProxy runs.
            CheckProxyCapability();
        }

        public override void SetProxy()
        {
            _logger.Value.LogDebug("SetProxy(): Device:" + Device.Id + " entered");
            var deviceProxy = GetProxy();
            if (deviceProxy == null)
            {
                _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id} deviceProxy = null");
                // Without a current entry nothing can be written, because the write reuses that
                // entry and keeps its other fields.
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_ProxySettings_UnknownError);
            }

            // Comparing before writing avoids a settings change when the device already holds the
            // requested values.
            if (Equals(deviceProxy, Proxy))
            {
                _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id} deviceProxy = Proxy");
                return;
            }

            if (Proxy == null)
            {
                _logger.Value.LogDebug($"GetProxy(): Device:{Device.Id}, Proxy = null, set PROXY_MODE_TYPE.OFF");
                deviceProxy.proxy_mode = PROXY_MODE_TYPE.OFF;
                SetProxy(deviceProxy);
                return;
            }

            // Credentials are written only when both user name and password are given; if either
            // is missing, any existing RM account is left untouched.
            if (Proxy.UserName != null && Proxy.Password != null)
            {
                SetProxyAccount(deviceProxy);
            }

            deviceProxy.proxy_mode = PROXY_MODE_TYPE.ON;
            // The same host and port go to both the HTTP and SSL fields. The auto-detect Specified
            // flag is also set true, so the auto-detect value the device returned is sent back.
            deviceProxy.proxy_server_name_ssl = deviceProxy.proxy_server_name_http = Proxy.Host;
            deviceProxy.proxy_port_number_ssl = deviceProxy.proxy_port_number_http = Proxy.Port;
            deviceProxy.proxy_port_number_httpSpecified =
                deviceProxy.proxy_port_number_sslSpecified =
                    deviceProxy.proxy_modeSpecified =
                        deviceProxy.proxy_auto_detect_settingSpecified = true;
            SetProxy(deviceProxy);
        }

        private static bool Equals(HTTP_PROXY_ENTRY deviceProxy, RegistrationProxy setProxy)
        {
            if (setProxy == null)
            {
                // With no requested proxy, the device matches only if its proxy mode is OFF.
                return deviceProxy.proxy_mode == PROXY_MODE_TYPE.OFF;
            }

            var account = deviceProxy.proxy_account
                .FirstOrDefault(acc => acc.service_type == SERVICE_TYPE.RM);

            // Requested credentials with no RM account on the device are a mismatch. For example,
            // UserName "u" with no RM entry returns false.
            if (account == null && (setProxy.UserName != null || setProxy.Password != null))
            {
                return false;
            }

            // Only the HTTP host and port are compared, not the SSL ones. Null requested
            // credentials match a missing account or an account whose fields are null.
            return deviceProxy.proxy_mode != PROXY_MODE_TYPE.OFF
                   && setProxy.Host == deviceProxy.proxy_server_name_http
                   && setProxy.Port == deviceProxy.proxy_port_number_http
                   && setProxy.UserName == account?.user_name
                   && setProxy.Password == account?.password;
        }

        private void SetProxy(HTTP_PROXY_ENTRY proxy)
        {
            _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id}, proxy: {proxy?.proxy_mode}");
            var response = _deviceSettingService.set_network_setting(new set_network_settingRequest
            {
                type = NETWORK_SETTING_ENTRY_TYPE.HTTP_PROXY,
                information = new NETWORK_SETTING_ENTRY
                {
                    http_proxy = proxy,
                }
            });
            _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id}, result: {response?.result}");

            if (response == null || response.result != RESULT_CODE_TYPE.SUCCESS)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_ProxySettings_UnknownError);
            }
        }

        private void SetProxyAccount(HTTP_PROXY_ENTRY proxy)
        {
            _logger.Value.LogDebug("SetProxyAccount(): Device:" + Device.Id);
            // Only the first RM-service account is updated; accounts for other services are kept
            // as they are.
            var account = proxy.proxy_account
                .FirstOrDefault(a => a.service_type == SERVICE_TYPE.RM);
            if (account != null)
            {
                account.user_name = Proxy.UserName;
                account.password = Proxy.Password;
                account.service_typeSpecified = true;
                _logger.Value.LogDebug("SetProxyAccount(): Device:" + Device.Id + ", RM account=" + account.user_name);
                return;
            }

            _logger.Value.LogDebug("SetProxyAccount(): Device:" + Device.Id + ", Add RM account");
            // Arrays cannot grow, so the entries are copied to a list, the new RM account is
            // appended after any existing ones, and the result is stored back as an array.
            var list = proxy.proxy_account.ToList();
            list.Add(new PROXY_ACCOUNT_ENTRY
            {
                service_type = SERVICE_TYPE.RM,
                user_name = Proxy.UserName,
                password = Proxy.Password,
                service_typeSpecified = true,
            });
            proxy.proxy_account = list.ToArray();
        }

        private HTTP_PROXY_ENTRY GetProxy()
        {
            // Null-conditional access yields null for a missing response or information block,
            // which SetProxy turns into an error.
            return _deviceSettingService
                .get_network_setting(new get_network_settingRequest
                {
                    type = NETWORK_SETTING_ENTRY_TYPE.HTTP_PROXY
                })?.information?.http_proxy;
        }

        private void CheckProxyCapability()
        {
            var capability = _deviceSettingService.get_network_setting_capability(
                new get_network_setting_capabilityRequest
                {
                    type = NETWORK_SETTING_ENTRY_TYPE.HTTP_PROXY,
                });
            _logger.Value.LogDebug($"CheckProxyCapability(): Device:{Device.Id}, capability.result={capability?.result}");

            if (capability == null || capability.result != RESULT_CODE_TYPE.SUCCESS)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_ProxySettings_NotSupported);
            }
        }
    }
}
