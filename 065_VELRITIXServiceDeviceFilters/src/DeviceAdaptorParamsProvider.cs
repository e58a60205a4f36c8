/*
 * Loads a device's adaptor parameters from data access and, before returning them, reconciles the
 * stored IP address and domain name with DNS. When a domain name is stored, its resolved address
 * is used only if the stored address no longer answers correctly and a controller built for the
 * new address reports the stored serial number. If that fails, a stored host name is tried the
 * same way. Accepted changes are written through data access and applied to the returned object.
 * With no domain name, a reverse lookup fills it in instead.
 */
using System;
using System.Linq;
using System.Net;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.Device.Filters
{
    public class DeviceAdaptorParamsProvider
    {
        private static ILogger<DeviceAdaptorParamsProvider> logger = Logger.Create<DeviceAdaptorParamsProvider>();
        /// <summary>
        /// Resolved from the IoC container only when first read through _deviceDataAccess.
        /// </summary>
        protected readonly Lazy<IDeviceDataAccess> _lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        protected IDeviceDataAccess _deviceDataAccess => _lazyDeviceDataAccess.Value;

        public DeviceAdaptorParams GetAdaptorParams(string deviceId)
        {
            var adaptorParams = _deviceDataAccess.GetDeviceAdaptorParams(deviceId);
            // Every exception from reconciliation is caught inside the helper, so this always
            // returns the loaded parameters, possibly with the IP address or domain name already
            // replaced.
            UpdateIpAddressByDomainName(deviceId, ref adaptorParams);
            return adaptorParams;
        }

        private void UpdateIpAddressByDomainName(string deviceId, ref DeviceAdaptorParams adaptorParams)
        {
            try
            {
                // With no domain name there is nothing to resolve forward, so a reverse lookup of
                // the stored IP is tried instead.
                if (string.IsNullOrWhiteSpace(adaptorParams.DomainName))
                {
                    UpdateDomainNameByIpAddress(deviceId, ref adaptorParams);
                    return;
                }

                // Parsed before any DNS call, so a malformed stored address throws into the outer
                // catch and nothing is changed.
                var oldIpAddress = IPAddress.Parse(adaptorParams.IpAddress);

                IPAddress newIpAddress = null;
                try
                {
                    // A resolution failure is only logged and leaves newIpAddress null, which the
                    // checks below treat as unresolved.
                    newIpAddress = DnsClient.GetIpAddressAsync(adaptorParams.DomainName).Result;
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "UpdateIpAddressByDomainName() unable to resolve domain name " + adaptorParams.DomainName + ":");
                }
              
                if (oldIpAddress.Equals(newIpAddress) || IsDeviceCorrect(adaptorParams, adaptorParams.IpAddress))
                    return;

                // A DNS answer is persisted only after the device at that address reports the
                // stored serial number.
                if (newIpAddress != null && IsDeviceCorrect(adaptorParams, newIpAddress.ToString()))
                {
                    logger.LogInformation($"UpdateIpAddressByDomainName: {LogProtector.Hash(deviceId)}: Changing IP address from {adaptorParams.IpAddress} to {newIpAddress} ({adaptorParams.DomainName})");

                    _deviceDataAccess.UpdateDeviceIpAddress(deviceId, oldIpAddress, newIpAddress);
                    adaptorParams.IpAddress = newIpAddress.ToString();
                }
                else if (!string.IsNullOrEmpty(adaptorParams.HostName))
                {
                    // Falls back to the system resolver for the host name and takes only the first
                    // address returned.
                    IPAddress newHostIpAddress = null;
                    try
                    {
                        newHostIpAddress = Dns.GetHostAddresses(adaptorParams.HostName).FirstOrDefault();
                    }
                    catch (Exception ex)
                    {
                        logger.LogError(ex, $"UpdateIpAddressByDomainName {LogProtector.Hash(deviceId)} unable to resolve host name {adaptorParams.HostName}:");
                    }
                    var isCorrectHostIpAddress = newHostIpAddress != null && IsDeviceCorrect(adaptorParams, newHostIpAddress.ToString());
                    logger.LogInformation($"UpdateIpAddressByDomainName: {LogProtector.Hash(deviceId)}: host name {adaptorParams.HostName} resolved IP {newHostIpAddress} resolved address is valid {isCorrectHostIpAddress}");
                    if (isCorrectHostIpAddress)
                    {
                        _deviceDataAccess.UpdateDeviceIpAddress(deviceId, oldIpAddress, newHostIpAddress);
                        adaptorParams.IpAddress = newHostIpAddress.ToString();
                        // The domain name evidently pointed at the wrong address, so it is
                        // refreshed by reverse lookup of the newly adopted IP.
                        UpdateDomainNameByIpAddress(deviceId, ref adaptorParams);
                    }
                }
                else
                {
                    // Reached when the DNS answer was missing or failed the serial check and no
                    // host name is stored.
                    logger.LogWarning("UpdateIpAddressByDomainName: The ip address is not resolved and the current one ip address is incorrect");
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"UpdateIpAddressByDomainName: {LogProtector.Hash(deviceId)}: Error occurred during resolving IP address: {ex}");

            }
        }

        private void UpdateDomainNameByIpAddress(string deviceId, ref DeviceAdaptorParams adaptorParams)
        {
            // Blocks on the async lookup. Its exceptions propagate to the catch in
            // UpdateIpAddressByDomainName.
            var ipHostEntry = DnsClient.GetHostNameAsync(IPAddress.Parse(adaptorParams.IpAddress)).Result;
            if (string.IsNullOrWhiteSpace(ipHostEntry))
            {
                logger.LogWarning($"UpdateIpAddressByDomainName: {LogProtector.Hash(deviceId)}: Failed to get the domain name for the current {adaptorParams.IpAddress} IP-address.");
                // Cleared on the returned object only. The stored record keeps its domain name.
                adaptorParams.DomainName = null;
                return;
            }

            // A reverse lookup that gives back the same name that led to a wrong address is not
            // trusted.
            if (ipHostEntry.Equals(adaptorParams.DomainName))
            {
                logger.LogWarning($"UpdateIpAddressByDomainName: {LogProtector.Hash(deviceId)}: DNS sever returned same incorrect domain name {ipHostEntry} ({adaptorParams.IpAddress})");
                adaptorParams.DomainName = null;
                return;
            }

            logger.LogInformation($"UpdateIpAddressByDomainName: {LogProtector.Hash(deviceId)}: Changing domain name from {adaptorParams.DomainName} to {ipHostEntry} ({adaptorParams.IpAddress})");
            _deviceDataAccess.UpdateDeviceDomainName(deviceId, adaptorParams.IpAddress, ipHostEntry);
            adaptorParams.DomainName = ipHostEntry;
        }

        private bool IsDeviceCorrect(DeviceAdaptorParams adaptorParams, string ipAddress)
        {
            // Probing works on a clone, so the caller's parameters keep their IP address whatever
            // the outcome.
            var checkingParams = adaptorParams.Clone();
            checkingParams.IpAddress = ipAddress;
            try
            {
                var controller = DeviceController.GetController(checkingParams);
                object propertyValue = controller.GetProperty(5012);
                // A result that is not a RequestResult, reports an error or has an empty value
                // counts as a failed check.
                if (!(propertyValue is RequestResult result) || result.isError() || string.IsNullOrEmpty(result.StringValue))
                {
                    logger.LogWarning($"IsDeviceCorrect: Failed to get the serial number {LogProtector.Hash(checkingParams.SerialNumber)} for the current {checkingParams.IpAddress} IP-address.");
                    return false;
                }
                // Compared case-insensitively. A null stored serial number never matches.
                return checkingParams.SerialNumber?.ToLower().Equals(result.StringValue.ToLower()) == true;
            }
            catch (Exception ex)
            {
                // Any controller or connection exception also makes the address count as
                // incorrect.
                logger.LogError(ex, $"IsDeviceCorrect: Failed to get the serial number {LogProtector.Hash(checkingParams.SerialNumber)} for the current {checkingParams.IpAddress} IP-address.");
                return false;
            }
        }
    }
}
