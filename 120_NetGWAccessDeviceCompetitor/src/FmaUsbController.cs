/*
 * Acts as a device controller for USB printers reached through the local device agent on one host.
 * It passes property and status reads to an FmaDeviceController that wraps a single, lazily
 * obtained FMADevice. Construction parses the host address, builds engine parameters and sets up a
 * lazy discover-and-poll of every USB device on that host. The serial/MAC constructor also sets up
 * a lazy collection that picks one device by serial or MAC. Both lazy lookups keep their results
 * in MemoryCache.Default for 30 minutes, keyed by host, so controllers for the same host share one
 * remote round trip. Serial-based calls replace _controller before delegating, so later
 * parameterless calls go to the last device targeted. Write operations throw
 * NotSupportedException, and the synchronous members block on their async versions.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using FMAudit.Engine;
using FMAudit.Engine.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Threading.Tasks;
using DevStatus = VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus;
using System.Net;
using Microsoft.Extensions.Logging;
using System.Diagnostics;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Logger;

namespace NetGW.AccessDevice.Competitor
{
    /// <summary>
    /// Direct usb controller for primar FMA usb printing device
    /// </summary>
    internal class FmaUsbController : IDeviceController, IFmaUsbController, IFmaDeviceController
    {
        /// <summary>
        /// Holds the parsed address in its normalized ToString form, not the raw adaptor string.
        /// </summary>
        public string IpAddress { get; private set; }

        private readonly Lazy<ILogger<FmaUsbController>> lazyLog = IoC
            .Instance()
            .GetLazy<ILogger<FmaUsbController>>();
        private ILogger<FmaUsbController> log => lazyLog.Value;

        private IPAddress _ip;
        private EngineParameters _fmaConnParams;
        /// <summary>
        /// Discovery runs on first access, from GetSerialNumbers or ChangeTargetDevice, not at
        /// construction. A Lazy built from a factory caches an exception too, so a failed discovery
        /// is rethrown on every later access for this instance.
        /// </summary>
        private Lazy<IEnumerable<FMADevice>> _usbFmaDevices;
        /// <summary>
        /// With the one-argument constructor this stays null until a serial-based call sets it.
        /// Parameterless calls before then have no target.
        /// </summary>
        private FmaDeviceController _controller;

        public FmaUsbController(AdaptorParams adaptorParams)
        {
            Init(adaptorParams);
            LazyDiscoverDevices();
        }

        public FmaUsbController(AdaptorParams adaptorParams, string serial, string macAddress)
        {
            // Only the case where both are null is rejected; either a serial or a MAC is enough to
            // find the device.
            if (serial == null && macAddress == null)
            {
                throw new ArgumentNullException("serial");
            }

            Init(adaptorParams);
            LazyDiscoverDevices();

            SetLazyUsbFmaDevice(serial, adaptorParams.AdaptorSnmpParams.Address, macAddress);
        }

        private void Init(AdaptorParams adaptorParams)
        {
            // Only IP literals are accepted; host names fail TryParse and are rejected.
            if (!IPAddress.TryParse(adaptorParams.AdaptorSnmpParams.Address, out var address))
            {
                throw new ArgumentException("IP address not set");
            }

            _ip = address;
            IpAddress = address.ToString();
            _fmaConnParams = FMAHelper.ToEngineParameters(adaptorParams);

            log.SecureLogDebug($"{nameof(Init)} controller created for ip {address:secure}");
        }

        public IEnumerable<string> GetSerialNumbers()
        {
            log.LogDebug($"{nameof(GetSerialNumbers)} Obtaining discovered serial numbers");
            // Select is deferred, but the underlying list is materialized and cached by the Lazy
            // on first use.
            return _usbFmaDevices.Value.Select(d => d.SerialNumber);
        }

        public async Task<object> GetPropertyAsync(string serial, int devProperty)
        {
            log.LogDebug($"{nameof(GetPropertyAsync)} Serial {LogProtector.Hash(serial)}, property {devProperty}");
            if (serial == null)
                throw new ArgumentNullException("serial");

            // Retargeting replaces _controller, so this device also becomes the target of later
            // parameterless calls on this instance.
            ChangeTargetDevice(serial);
            return await _controller.GetPropertyAsync(devProperty);
        }

        public async Task<object> GetDeviceStatusAsync(string serial)
        {
            log.LogDebug("GetDeviceStatusAsync Get connection status for " + LogProtector.Hash(serial));
            if (serial == null)
                throw new ArgumentNullException("serial");

            ChangeTargetDevice(serial);
            return await GetDeviceStatusAsync();
        }

        private void ChangeTargetDevice(string serial)
        {
            // If no discovered serial matches, target is null and the new controller wraps a null
            // device.
            var target = _usbFmaDevices.Value.FirstOrDefault(d => d.SerialNumber == serial);
            _controller = new FmaDeviceController(new Lazy<FMADevice>(() => target));
            log.SecureLogDebug($"{nameof(ChangeTargetDevice)}(): Target device SN:{serial:hash} Host:{_ip:secure} is set");
        }

        private void SetLazyUsbFmaDevice(string serial, string ip, string macAddress)
        {
            //usb device can be connected to only one Fma Local Device Agent
            //so if agent connected, we should obtain all devices and just return the needed
            var collUsbDevice = new Lazy<FMADevice>(() =>
            {
                // Audit data is cached under the raw adaptor address string and shared by every
                // controller for that host.
                ObjectCache cache = MemoryCache.Default;
                var cacheAuditData = cache[ip] as FMAAuditData;

                if (cacheAuditData == null)
                {
                    var sw = Stopwatch.StartNew();
                    using (var proxy = FMAuditPool<FMAuditProxy>.HodlProxy)
                    {
                        log.SecureLogInformation($"CollectUsbDeviceData: {_ip:secure}: Serial {serial:hash}: MAC {macAddress}: Acquiring {proxy.DomainName:secure} proxy: {sw.ElapsedMilliseconds} ms");
                        log.SecureLogDebug($"CollectUsbDeviceData: {_ip:secure}: Serial {serial:hash}: FmaAgentTimeout: {_fmaConnParams.FmaAgentTimeout},",
                            $" HttpTimeout: {_fmaConnParams.HttpTimeout},",
                            $" SnmpCommunity: {_fmaConnParams.SnmpCommunity:protect},",
                            $" SnmpTimeout: {_fmaConnParams.SnmpTimeout},",
                            $" ThreadsLimit: {_fmaConnParams.ThreadsLimit},",
                            $" SnmpV3Credentials: {_fmaConnParams.SnmpV3Credentials:secure}");
                        sw.Restart();
                        // Collects all devices behind the host's agent in one call. The device is
                        // then picked from that full result below.
                        cacheAuditData = proxy.CollectUsbDevicesData(_ip, _fmaConnParams, serial);
                        // The entry has a 30-minute absolute expiry and is stored before the
                        // logging steps that follow.
                        cache.Set(ip, cacheAuditData, DateTimeOffset.Now.AddMinutes(30));
                        sw.Stop();
                        log.SecureLogInformation($"CollectUsbDeviceData: {_ip:secure}: Serial {serial:hash}: Completed within {sw.ElapsedMilliseconds} ms");
                        log.SecureLogDebug($"CollectUsbDeviceData: {_ip:secure}: Serial {serial:hash}: Result: {JsonHelpers.Serialize(cacheAuditData):protect}");
                        FmaLogger.LogFmaData(cacheAuditData.Devices);
                    }
                }

                // Serial is tried first. The MAC is used only when the serial is empty or matches
                // no device.
                if (!string.IsNullOrEmpty(serial))
                {
                    //find device with given serial number
                    foreach (var device in cacheAuditData.Devices)
                    {
                        if (device.SerialNumber == serial)
                        {
                            return device;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(macAddress))
                {
                    // Separators are stripped from both sides, so "00:1A-2B:3C:4D:5E" and
                    // "001A2B3C4D5E" both compare as "001A2B3C4D5E". Letter case still matters, so
                    // "aa" does not match "AA".
                    string normalizedMac = macAddress.Replace(":", "").Replace("-", "");
                    //find device with given MAC-address
                    foreach (var device in cacheAuditData.Devices)
                    {
                        if (!string.IsNullOrEmpty(device.MacAddress)
                            && device.MacAddress.Replace(":", "").Replace("-", "") == normalizedMac)
                        {
                            return device;
                        }
                    }

                }

                // This exception is thrown inside the Lazy and cached by it, so every later access
                // through this controller rethrows it.
                throw new Exception("Usb device SN:" + LogProtector.Hash(serial) + " not found among discovered devices. Check Usb connection");
            });

            _controller = new FmaDeviceController(collUsbDevice);

        }

        private void LazyDiscoverDevices()
        {
            _usbFmaDevices = new Lazy<IEnumerable<FMADevice>>(() =>
            {
                ObjectCache cache = MemoryCache.Default;
                // The "_discover" suffix keeps the discovery entry apart from the audit-data entry
                // for the same host.
                var cachedDiscoverResult = cache[$"{_ip}_discover"] as IEnumerable<FMADevice>;

                if (cachedDiscoverResult == null)
                {
                    var sw = Stopwatch.StartNew();
                    using (var proxy = FMAuditPool<FMAuditProxy>.HodlProxy)
                    {
                        log.SecureLogInformation($"DiscoverandPollUsbDevices: {_ip:secure}: Acquiring {proxy.DomainName:secure} proxy: {sw.ElapsedMilliseconds} ms");
                        log.SecureLogDebug($"DiscoverandPollUsbDevices: {_ip:secure}: FmaAgentTimeout: {_fmaConnParams.FmaAgentTimeout},",
                            $" HttpTimeout: {_fmaConnParams.HttpTimeout},",
                            $" SnmpCommunity: {_fmaConnParams.SnmpCommunity:protect},",
                            $" SnmpTimeout: {_fmaConnParams.SnmpTimeout},",
                            $" ThreadsLimit: {_fmaConnParams.ThreadsLimit},",
                            $" SnmpV3Credentials: {_fmaConnParams.SnmpV3Credentials:protect}");
                        sw.Restart();
                        try
                        {
                            cachedDiscoverResult = proxy.DiscoverandPollUsbDevices(_ip, _fmaConnParams);
                        }
                        catch (Exceptions.FmaDiscoveryException e)
                        {
                            // Only FmaDiscoveryException is logged here, with its engine error
                            // code. Other exceptions propagate without this log line.
                            log.SecureLogError($"Unexpected exception: \"{e.Message:secure}\"; error code: \"{e.ErrorCode}\"");
                            throw;
                        }
                        sw.Stop();
                        log.SecureLogInformation($"DiscoverandPollUsbDevices: {_ip:secure}: Completed within {sw.ElapsedMilliseconds} ms");
                        log.SecureLogDebug($"DiscoverandPollUsbDevices: {_ip:secure}: Result: {JsonConvert.SerializeObject(cachedDiscoverResult):secure}");
                        FmaLogger.LogFmaData(cachedDiscoverResult);
                        // The result is cached only after discovery succeeds, again with a
                        // 30-minute absolute expiry.
                        cache.Set($"{_ip}_discover", cachedDiscoverResult, DateTimeOffset.Now.AddMinutes(30));
                    }
                }

                return cachedDiscoverResult;
            });
        }

        public async Task<object> GetPropertyAsync(int propID, Hashtable additionalParams)
        {
            try
            {
                var result = await _controller.GetPropertyAsync(propID, additionalParams);
                // A non-null result is wrapped in RequestResult, and a null result stays null.
                return result == null ? null : new RequestResult(result);
            }
            catch (PropertyNotSupportedException ex)
            {
                // An unsupported property yields null instead of an exception. Any other exception
                // propagates to the caller.
                log.SecureLogError(ex, $"GetProperty: {ex.Message}. Ip = {_ip:secure}");
                return null;
            }
        }

        public async Task<object> SetPropertyAsync(int propID, object val, Hashtable additionalParams)
        {
            throw new NotSupportedException();
        }

        public Task<object> GetPropertyAsync(int devProperty)
        {
            return GetPropertyAsync(devProperty, null);
        }

        public Task<object> SetPropertyAsync(int propID, object val)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only the inner controller's cache is cleared. The MemoryCache entries for this host stay
        /// until they expire.
        /// </summary>
        public void ClearCache()
        {
            _controller.ClearCache();
        }

        public Task<List<object>> SetPropertiesAsync(Dictionary<int, object> props)
        {
            throw new NotSupportedException();
        }

        public Task<List<object>> SetPropertiesAsync(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
        {
            throw new NotSupportedException();
        }

        public async Task WakeUpAsync()
        {
            await _controller.WakeUpAsync();
        }

        public async Task<DevStatus> GetDeviceStatusAsync()
        {
            // Status defaults to Unknown. Any exception from the controller is logged and
            // swallowed, so this method never throws on a failed read.
            DevStatus status = DevStatus.Unknown;
            try
            {
                status = await _controller.GetDeviceStatusAsync();
            }
            catch (Exception ex)
            {
                log.SecureLogError(
                    ex,
                    $"{nameof(GetDeviceStatusAsync)} Device status is not available. Ip = {_ip:secure}"
                );
            }
            return status;
        }

        #region IDeviceController and IFmaUsbController (synchronous)

        /// <summary>
        /// GetAwaiter().GetResult() blocks the calling thread and rethrows the original exception
        /// rather than an AggregateException.
        /// </summary>
        public object GetProperty(string serial, int devProperty) => GetPropertyAsync(serial, devProperty).GetAwaiter().GetResult();

        public object GetDeviceStatus(string serial) => GetDeviceStatusAsync(serial).GetAwaiter().GetResult();

        public object GetProperty(int propID) => GetPropertyAsync(propID).GetAwaiter().GetResult();

        public object GetProperty(int propID, Hashtable additionalParams) => GetPropertyAsync(propID, additionalParams).GetAwaiter().GetResult();

        public object SetProperty(int propID, object val) => SetPropertyAsync(propID, val).GetAwaiter().GetResult();

        public object SetProperty(int propID, object val, Hashtable additionalParams) => SetPropertyAsync(propID, val, additionalParams).GetAwaiter().GetResult();

        public List<object> SetProperties(Dictionary<int, object> props) => SetPropertiesAsync(props).GetAwaiter().GetResult();

        public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams) => SetPropertiesAsync(props, additionalParams).GetAwaiter().GetResult();

        public void WakeUp() => WakeUpAsync().GetAwaiter().GetResult();

        public DevStatus GetDeviceStatus() => GetDeviceStatusAsync().GetAwaiter().GetResult();

        #endregion

        OBROVIK.Utility.DomainModel.Device.Enums.FmaDeviceStatus IFmaDeviceController.GetFmaDeviceStatus()
        {
            // The explicit interface member forwards straight to the current inner controller.
            return ((IFmaDeviceController)_controller).GetFmaDeviceStatus();
        }

        public OBROVIK.Utility.DomainModel.Device.Enums.FmaDeviceStatus? GetFmaDeviceStatus()
        {
            // Delegates to the explicit implementation, whose non-nullable result converts
            // implicitly. The returned nullable therefore always has a value.
            return ((IFmaDeviceController)this).GetFmaDeviceStatus();
        }
    }
}
