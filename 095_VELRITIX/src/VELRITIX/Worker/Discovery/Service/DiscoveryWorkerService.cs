/*
 * Discovers the devices answering at one IP address and decides, for each discovered network
 * interface, whether it should replace the interface the database holds for the same device ID.
 * Saved devices are then polled for toners, firmware, capabilities, option units, panel messages,
 * counters, optional functions, toner replacement predictions, certificates and a reverse DNS
 * name. DiscoverByAddress drives the flow by trying the discovery engines in order and calling
 * IsSaveDiscoveredDevice, then UpdateDeviceData and UpdateDeviceDomainNameByIp for each device it
 * saves. IsSaveDiscoveredDevice weighs the stored and discovered addresses against the addresses
 * and ranges named in the discovery request. The data access objects, registry client and feature
 * state provider are resolved lazily from the IoC container and shared by all methods, and the
 * SNMPOnly feature set narrows both the engine list and the polling.
 */
using App.Adaptors;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Certificates;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Counters;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.OptionalFunctions;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.DomainModel.Discovery.Enums;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction.Enum;
using VELRITIX.Worker.Device.Services;
using VELRITIX.Worker.Discovery.Service.Abstract;
using VELRITIX.Worker.Discovery.Service.Engines;
using VELRITIX.Worker.Discovery.Service.Engines.Jalrovik;
using VELRITIX.Worker.Discovery.Service.Exceptions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Exceptions;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;

// ReSharper disable PreferConcreteValueOverDefault

namespace VELRITIX.Worker.Discovery.Service
{
    /// <summary>
    /// Its instance state is the engine list fixed at construction, the lazy service handles and
    /// two clamping delegates; each call otherwise works from database and device reads.
    /// </summary>
    public class DiscoveryWorkerService : IDiscoveryWorkerService
    {
        /// <summary>
        /// Property identifier read with the "color" key before toner extraction; the resulting
        /// nullable flag is handed to TonersExtractor.
        /// </summary>
        private const int PrinterColorantNameOid = 5006;
        /// <summary>
        /// Property identifier read through the stored interface in
        /// TryGetExistingDeviceSerialNumber, so the answer can be compared with the stored serial
        /// number.
        /// </summary>
        private const int PrinterSerialNumberOid = 5012;
        /// <summary>
        /// Property identifier whose non-empty, non-error vector result is what
        /// device_supports_data_collection treats as permission to extract optional functions.
        /// </summary>
        private const int DataUsagePermissionOid = 2147152;

        /// <summary>
        /// Tried in order by DiscoverByAddress; the first engine that returns without throwing
        /// decides the result, and the remaining engines are not called.
        /// </summary>
        private readonly IReadOnlyCollection<IJalrovikDiscoveryEngine> _discoveryEngines;

        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static readonly ILogger<DiscoveryWorkerService> Logger = OBROVIK.Utility.Common.Log.Logger.Create<DiscoveryWorkerService>();

        /// <summary>
        /// Each Lazy resolves its service from the container on first use of Value; the default
        /// constructor already forces this one and the feature state provider.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly Lazy<IJobAccountingDataAccess> _jobAccountingDataAccess = IoC.Instance().GetLazy<IJobAccountingDataAccess>();
        /// <summary>
        /// Used only to look up the toner replacement prediction service endpoint.
        /// </summary>
        private readonly Lazy<IRegistryClient> _registryClient = IoC.Instance().GetLazy<IRegistryClient>();
        private readonly Lazy<IFeatureStateProvider> _featureStateProvider = IoC.Instance().GetLazy<IFeatureStateProvider>();

        /// <summary>
        /// Clamps a nullable toner level for the prediction request: null or negative becomes 0,
        /// anything else is cast, so -3 gives 0 and 45 gives 45.
        /// </summary>
        private Func<int?, ushort> TonerLevelValue = level => level.HasValue && level.Value >= 0 ? (ushort)level.Value : (ushort)0;
        /// <summary>
        /// Same clamping for counters: null or negative gives 0u, so 12345 gives 12345u and -1
        /// gives 0u.
        /// </summary>
        private Func<long?, uint> CounterValue = counter => counter.HasValue && counter.Value >= 0 ? (uint)counter.Value : 0u;

        /// <summary>
        /// Resolves the feature state provider on first read; callers query GetFeatureState on each
        /// use, so every check sees the state current at that moment.
        /// </summary>
        protected IFeatureStateProvider featureManager
        {
            get => _featureStateProvider.Value;
        }

        /// <summary>
        /// Chooses engines from the current feature set: SNMPOnly gets only the SNMP engine, every
        /// other set gets SNMP followed by LDA, so SNMP is always tried first.
        /// </summary>
        public DiscoveryWorkerService()
        {
            FeatureState? state = featureManager.GetFeatureState();
            _discoveryEngines = state.FeatureSet switch
            {
                FeatureSet.SNMPOnly => [new SnmpDiscoveryEngine(_deviceDataAccess.Value)],
                _ => [new SnmpDiscoveryEngine(_deviceDataAccess.Value), new LdaDiscoveryEngine()]
            };
        }

        /// <summary>
        /// Runs discovery with exactly the one supplied engine; the lazy services stay unresolved
        /// until a call needs them.
        /// </summary>
        public DiscoveryWorkerService(IJalrovikDiscoveryEngine discoveryEngine)
        {
            _discoveryEngines = new[] { discoveryEngine };
        }

        /// <summary>
        /// Validates its arguments, then gives each engine in turn the chance to discover the
        /// address. An engine whose device list is fully processed yields Success carrying the
        /// first listed device ID. A blank serial yields Failure at once, and database exceptions
        /// propagate. When every engine throws, devices at the address are marked Offline and
        /// Failure is returned without a device ID.
        /// </summary>
        public DiscoveryJobResult DiscoverByAddress(IPAddress ipAddress, DiscoveryDetails discoveryDetails)
        {
            if (ipAddress == null)
            {
                Logger.LogDebug("DiscoverByAddress(): Unable to start discovering for empty IP address");
                throw new ArgumentNullException(nameof(ipAddress));
            }

            if (discoveryDetails == null)
            {
                throw new ArgumentNullException(nameof(discoveryDetails));
            }

            if (discoveryDetails.DeviceConnectionParams == null)
            {
                Logger.LogDebug($"DiscoverByAddress(): IP: [{ipAddress}]. Unable to start discovering without specified connection parameters");
                throw new ArgumentNullException(nameof(discoveryDetails.DeviceConnectionParams));
            }

            // Loaded once before the engine loop and handed unchanged to every engine.
            var deletedDeviceIds = _deviceDataAccess.Value.GetDeletedDeviceIds();

            // Local clock time, used only for the start and duration figures in the debug logs.
            var startTime = DateTime.Now;
            Logger.LogDebug($"DiscoverByAddress(): Discovering is started for IP [{ipAddress}] at {startTime.ToString("HH:mm:ss")}");

            foreach (IJalrovikDiscoveryEngine discoveryEngine in _discoveryEngines)
            {
                try
                {
                    // One address can produce several entries, for example one per interface; each
                    // is judged separately below.
                    List<DeviceModel> deviceInformation = discoveryEngine.GetInitialDeviceData(ipAddress, discoveryDetails.DeviceConnectionParams, deletedDeviceIds);

                    foreach (var discoveredDevice in deviceInformation)
                    {
                        // A blank serial stops the whole call: entries earlier in the list have
                        // already been written and stay written, later entries and other engines
                        // are skipped.
                        if (string.IsNullOrWhiteSpace(discoveredDevice.SerialNumber))
                        {
                            Logger.LogError($"DiscoverByAddress: {ipAddress}: {LogProtector.Hash(discoveredDevice.DeviceId)}: Invalid serial number: {LogProtector.Hash(discoveredDevice.SerialNumber)}");
                            return new DiscoveryJobResult
                            {
                                DeviceIp = ipAddress.ToString(),
                                DeviceId = discoveredDevice.DeviceId,
                                JobResult = DiscoveryResultType.Failure
                            };
                        }

                        // With SkipOptionalNics set, an entry whose description contains "IB-" is
                        // dropped entirely: neither the device nor its interface info is written.
                        if (discoveryDetails.SkipOptionalNics && !string.IsNullOrEmpty(discoveredDevice.Description) && discoveredDevice.Description.Contains("IB-"))
                        {
                            // skip IB-50 & IB-51
                            continue;
                        }

                        // Null means the database has no record for this device ID, which
                        // IsSaveDiscoveredDevice treats as an immediate yes.
                        var existingDeviceInfo = _deviceDataAccess.Value.GetExistingDeviceInfo(discoveredDevice.DeviceId);

                        if (existingDeviceInfo == null && discoveryDetails.DiscoveryOperationMode == DiscoveryOperationMode.DiscoverWithoutOptionalNic)
                        {
                            // if operation mode DiscoverWithoutOptionalNic, but DeviceId doesn't exist,
                            // save nothing
                            Logger.LogDebug($"DiscoverByAddress(): Optional NIC is required to be skipped. ID = {discoveredDevice.DeviceId}, IP = {ipAddress}");
                            continue;
                        }

                        // On yes the discovered interface becomes the device's stored one and the
                        // device is polled; on no only the interface info is recorded and the
                        // stored device keeps its current interface.
                        if (IsSaveDiscoveredDevice(discoveredDevice, existingDeviceInfo, discoveryDetails))
                        {
                            // Runs before InsertOrUpdate so the saved record carries MD5 whenever
                            // IsSnmpV3AuthSupported rejects the discovered method for this base
                            // model.
                            if (!DeviceWorkerService.IsSnmpV3AuthSupported(discoveredDevice.ConnParams.SnmpV3AuthentycationMethod, discoveredDevice.BaseModelName))
                            {
                                discoveredDevice.ConnParams.SnmpV3AuthentycationMethod = AuthProtocol.MD5;
                            }

                            // The device row is written before the accounting, agent version and
                            // KSLP writes, which are all keyed on the same DeviceId.
                            _deviceDataAccess.Value.InsertOrUpdate(discoveredDevice);
                            _jobAccountingDataAccess.Value.InsertAccountDevice(discoveredDevice.DeviceId);
                            _deviceDataAccess.Value.UpdateDeviceAgentVersion(discoveredDevice.DeviceId, discoveredDevice.DeviceAgentVersion);
                            // Feature state is queried again here rather than taken from
                            // construction, so a change since then decides whether the KSLP row is
                            // written.
                            if (featureManager.GetFeatureState().FeatureSet == FeatureSet.SNMPOnly)
                            {
                                _deviceDataAccess.Value.InsertOrUpdateKslpDevice(discoveredDevice);
                            }
                            // Its failures are logged inside it and handed to
                            // ExceptionsHelper.ThrowIfDatabaseNotAvaileble, so only what that
                            // helper throws reaches this loop.
                            UpdateDeviceData(discoveredDevice);
                            // A failed DNS lookup is logged inside and a null name is stored; only
                            // an empty device ID or IP throws from here.
                            UpdateDeviceDomainNameByIp(discoveredDevice.DeviceId, discoveredDevice.IpAddress);
                        }
                        else
                        {
                            _deviceDataAccess.Value.InsertOrUpdateNetworkInterfaceInfo(discoveredDevice);
                        }
                    }

                    // Success is reported once the engine's list is fully walked, even when every
                    // entry was skipped, and the ID comes from the first entry whether or not it
                    // was saved.
                    Logger.LogDebug($"DiscoverByAddress(): Discovering is finished for IP [{ipAddress}] at {DateTime.Now.ToString("HH:mm:ss")}. Duration = {(int)(DateTime.Now - startTime).TotalMilliseconds} ms. Used discovery engine = {discoveryEngine.GetType().Name}");
                    return new DiscoveryJobResult
                    {
                        DeviceIp = ipAddress.ToString(),
                        DeviceId = deviceInformation[0].DeviceId,
                        JobResult = DiscoveryResultType.Success
                    };
                }
                catch (SqlException ex)
                {
                    // Database errors are not treated as engine failures: they leave the method at
                    // once, without trying other engines or marking the address offline.
                    throw ex;
                }
                catch (NoDeviceConnectionException ex)
                {
                    // A connection failure is expected when an engine cannot reach the device, so
                    // it is logged at debug level and the next engine is tried.
                    Logger.LogDebug($"DiscoverByAddress(): Device with IP = {ipAddress} discovery failed using {discoveryEngine.GetType().Name}. " + ex);
                }
                catch (System.Exception ex)
                {
                    // Any other failure, including address parse errors from
                    // IsSaveDiscoveredDevice, is logged as an error and the next engine is tried.
                    Logger.LogError(ex, $"DiscoverByAddress(): Device with IP = {ipAddress} discovery failed using {discoveryEngine.GetType().Name}");
                }
            }

            Logger.LogDebug($"DiscoverByAddress(): Discovering is finished for IP [{ipAddress}] at {DateTime.Now.ToString("HH:mm:ss")}. Duration = {(int)(DateTime.Now - startTime).TotalMilliseconds} ms. Device with IP = {ipAddress} is not connected.");
            // Reached only when every engine threw; the status update is keyed on the IP string,
            // not on any device ID.
            _deviceDataAccess.Value.UpdateStatusByIpAddress(ipAddress.ToString(), DeviceStatus.Offline);
            return new DiscoveryJobResult
            {
                DeviceIp = ipAddress.ToString(),
                JobResult = DiscoveryResultType.Failure
            };
        }

        private bool IsSaveDiscoveredDevice(DeviceModel discoveredDevice, ExistingDeviceInfo? existingDeviceInfo, DiscoveryDetails discoveryDetails)
        {
            // Built for the debug logs only; it does not affect the decision.
            string discoveredDeviceInfo = $"ID = '{discoveredDevice.DeviceId}', IP = '{discoveredDevice.IpAddress}', MAC = '{discoveredDevice.MACAddress}', Serial Number = '{discoveredDevice.SerialNumber}'";

            bool result;

            // No DeviceId found in DB
            if (existingDeviceInfo == null)
            {
                result = true;
                Logger.LogDebug($"IsSaveDiscoveredDevice(): YES: No existing device found. [Discovered device: {discoveredDeviceInfo}]");
                return result;
            }

            string existingDeviceInfoStr = $"ID = '{existingDeviceInfo.DeviceId}', IP = '{existingDeviceInfo.AdaptorParams.IpAddress}', MAC = '{existingDeviceInfo.AdaptorParams.MacAddress}', Serial Number = '{existingDeviceInfo.AdaptorParams.SerialNumber}', ProhibitAutoNicChange = {existingDeviceInfo.ProhibitAutoNicChange}";

            // Parsing lets Equals compare address values, so differently written forms of the same
            // address match; a malformed string throws back into DiscoverByAddress's general
            // catch.
            IPAddress discoveredIp = IPAddress.Parse(discoveredDevice.IpAddress);
            IPAddress existingIp = IPAddress.Parse(existingDeviceInfo.AdaptorParams.IpAddress);

            // IPs are the same
            if (existingIp.Equals(discoveredIp))
            {
                result = true;
                Logger.LogDebug($"IsSaveDiscoveredDevice(): YES: IPs are equal. [Discovered device: {discoveredDeviceInfo}] [Existing device: {existingDeviceInfoStr}]");
                return result;
            }

            // If device network interface changing is prohibited
            if (existingDeviceInfo.ProhibitAutoNicChange)
            {
                // However, try to get the existing device SN to ensure reachability
                bool isDeviceReachableViaExistingInterface = TryGetExistingDeviceSerialNumber(existingDeviceInfo, out string existingDeviceSerialNumber);
                // A failed read gives a null serial, and any serial other than the stored one
                // counts the same way; only an exact match keeps the stored interface.
                if (!isDeviceReachableViaExistingInterface || existingDeviceSerialNumber != existingDeviceInfo.AdaptorParams.SerialNumber)
                {
                    // As an exceptional case, if the device is not reachable via previously discovered interface, it could mean that its hardware was changed.
                    // Save the new one in this case
                    result = true;
                    Logger.LogDebug($"IsSaveDiscoveredDevice(): YES: Changing current network interface is prohibited, but the device is not reachable using it (obtained SN = '{existingDeviceSerialNumber}'). [Discovered device: {discoveredDeviceInfo}] [Existing device: {existingDeviceInfoStr}]");
                    return result;
                }
                else
                {
                    result = false;
                    Logger.LogDebug($"IsSaveDiscoveredDevice(): NO: Changing current network interface is prohibited. [Discovered device: {discoveredDeviceInfo}] [Existing device: {existingDeviceInfoStr}]");
                    return result;
                }
            }

            // Membership covers explicit addresses, imported addresses and inclusive ranges, as
            // checked in DeviceIpIncludedInDiscoveryDetails.
            if (!DeviceIpIncludedInDiscoveryDetails(existingIp, discoveryDetails))
            {
                // Discovery sent for a range of the new IP but the existing device NOT discovered -> automatically discovered IP should be replaced
                result = true;
                Logger.LogDebug($"IsSaveDiscoveredDevice(): YES: Existing device IP is not specified to be discovered. [Discovered device: {discoveredDeviceInfo}] [Existing device: {existingDeviceInfoStr}]");
                return result;
            }

            // Prefer IPv4 to IPv6
            if (discoveredIp.AddressFamily == AddressFamily.InterNetwork && existingIp.AddressFamily == AddressFamily.InterNetworkV6)
            {
                result = true;
                Logger.LogDebug($"IsSaveDiscoveredDevice(): YES: Discovered IPv4, existing IPv6. [Discovered device: {discoveredDeviceInfo}] [Existing device: {existingDeviceInfoStr}]");
                return result;
            }

            // Keep the existing IPv4 rather than a discovered IPv6
            if (discoveredIp.AddressFamily == AddressFamily.InterNetworkV6 && existingIp.AddressFamily == AddressFamily.InterNetwork)
            {
                result = false;
                Logger.LogDebug($"IsSaveDiscoveredDevice(): NO: Discovered IPv6, existing IPv4. [Discovered device: {discoveredDeviceInfo}] [Existing device: {existingDeviceInfoStr}]");
                return result;
            }

            // The same interface (from the same address family)
            if (discoveredIp.AddressFamily == existingIp.AddressFamily && discoveredDevice.MACAddress.Equals(existingDeviceInfo.AdaptorParams.MacAddress))
            {
                Logger.LogDebug($"IsSaveDiscoveredDevice(): YES: IPs belong to the same address family of the same device NIC. [Discovered device: {discoveredDeviceInfo}] [Existing device: {existingDeviceInfoStr}]");
                return true;
            }

            // The returned list is never null but can be empty, in which case the index comparison
            // is skipped and the default yes applies.
            List<string>? ipList = GetAddressesFromDiscoveryDetails(discoveryDetails);
            if (ipList != null && ipList.Any())
            {
                // IndexOf uses the canonical text of each parsed address and finds the first
                // occurrence, so a listed string must be written in that same form, and an address
                // listed twice counts at its earlier position.
                int discoveredIpIndex = ipList.IndexOf(discoveredIp.ToString());
                int existingIpIndex = ipList.IndexOf(existingIp.ToString());
                ipList.Clear();
                ipList = null;
                // A later position in the list ranks higher: explicit addresses come first, range
                // expansions next and imported addresses last.
                if (discoveredIpIndex != -1 && existingIpIndex != -1 && discoveredIpIndex > existingIpIndex)
                {
                    result = true;
                    Logger.LogDebug($"IsSaveDiscoveredDevice(): YES: Discovered IP is more prioritized. [Discovered device: index = {discoveredIpIndex}, {discoveredDeviceInfo}] [Existing device: index = {existingIpIndex}, {existingDeviceInfoStr}]");
                    return result;
                }
                else if (discoveredIpIndex != -1 && existingIpIndex != -1 && discoveredIpIndex < existingIpIndex)
                {
                    result = false;
                    Logger.LogDebug($"IsSaveDiscoveredDevice(): NO: Discovered IP is less prioritized. [Discovered device: index = {discoveredIpIndex}, {discoveredDeviceInfo}] [Existing device: index = {existingIpIndex}, {existingDeviceInfoStr}]");
                    return result;
                }
                else if (discoveredIpIndex == -1 && existingIpIndex != -1)
                {
                    result = false;
                    Logger.LogDebug($"IsSaveDiscoveredDevice(): NO: Discovered IP is not specified explicitly. [Discovered device: index = {discoveredIpIndex}, {discoveredDeviceInfo}] [Existing device: index = {existingIpIndex}, {existingDeviceInfoStr}]");
                    return result;
                }
            }

            // Also reached when neither address appears in the list; equal indexes cannot occur
            // here because the two addresses differ.
            result = true;
            Logger.LogDebug($"IsSaveDiscoveredDevice(): YES: Default result. [Discovered device: {discoveredDeviceInfo}] [Existing device: {existingDeviceInfoStr}]");
            return result;
        }

        private bool DeviceIpIncludedInDiscoveryDetails(IPAddress ip, DiscoveryDetails discoveryDetails)
        {
            if (discoveryDetails.ByAddresses != null && discoveryDetails.ByAddresses.Addresses.Contains(ip.ToString()))
            {
                return true;
            }

            if (discoveryDetails.ByImportingAddresses != null && discoveryDetails.ByImportingAddresses.Addresses.Contains(ip.ToString()))
            {
                return true;
            }

            if (discoveryDetails.ByRangesAddresses != null && discoveryDetails.ByRangesAddresses.RangesAddresses.Count() > 0)
            {
                foreach (DiscoveryRange range in discoveryDetails.ByRangesAddresses.RangesAddresses)
                {
                    if (AdaptorParamsFactory.CompareAddresses(ip, IPAddress.Parse(range.StartIp)) >= 0 && AdaptorParamsFactory.CompareAddresses(ip, IPAddress.Parse(range.EndIp)) <= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Flattens the request in a fixed order that IsSaveDiscoveredDevice reads as priority:
        /// explicit addresses, then every range expanded through IpHelper.GetIPRange, then imported
        /// addresses; duplicates are kept and the list grows with each range's size.
        /// </summary>
        private List<string>? GetAddressesFromDiscoveryDetails(DiscoveryDetails discoveryDetails)
        {
            List<string> list = new List<string>();
            if (discoveryDetails.ByAddresses != null && discoveryDetails.ByAddresses.Addresses.Any())
            {
                list.AddRange(discoveryDetails.ByAddresses.Addresses);
            }

            if (discoveryDetails.ByRangesAddresses != null && discoveryDetails.ByRangesAddresses.RangesAddresses.Any())
            {
                foreach (DiscoveryRange range in discoveryDetails.ByRangesAddresses.RangesAddresses)
                {
                    list.AddRange(IpHelper.GetIPRange(range.StartIp, range.EndIp));
                }
            }

            if (discoveryDetails.ByImportingAddresses != null && discoveryDetails.ByImportingAddresses.Addresses.Any())
            {
                list.AddRange(discoveryDetails.ByImportingAddresses.Addresses);
            }

            return list;
        }

        /// <summary>
        /// Polls a newly saved device over one controller built from its connection data and writes
        /// each kind of data as it arrives. Each step has its own try so one failure does not stop
        /// the rest, and each catch hands the exception to ThrowIfDatabaseNotAvaileble. SNMPOnly
        /// stops after toners. Capabilities must come before counters, which take their colour and
        /// MFP flags, and toners before the prediction step, which completes them.
        /// </summary>
        private void UpdateDeviceData(DeviceModel deviceModel)
        {
            try
            {
                DeviceAdaptorParams adaptorParams = new DeviceAdaptorParams(deviceModel.ConnParams)
                {
                    BaseModelName = deviceModel.BaseModelName,
                    BrandName = deviceModel.BrandName,
                    IpAddress = deviceModel.IpAddress,
                    ModelName = deviceModel.ModelName,
                    SerialNumber = deviceModel.SerialNumber,
                    IsLocalDeviceAgent = deviceModel.IsConnectedViaLocalDeviceAgent
                };

                // Attached to every write below so the data layer can tell these updates came from
                // discovery.
                DeviceUpdateAdditionalParams deviceUpdateAdditionalParams = new DeviceUpdateAdditionalParams()
                {
                    IsFromDiscovery = true,
                    IsConnectedViaLocalDeviceAgent = deviceModel?.IsConnectedViaLocalDeviceAgent ?? false,
                };

                if (deviceModel.Firmware != null && deviceModel.Firmware.SystemFirmware != null)
                {
                    // Keeps the text after the first dot, so "A.1.2" becomes "1.2"; with no dot
                    // IndexOf gives -1, the start becomes 0 and the whole string is kept.
                    adaptorParams.SystemFirmwareVersion = deviceModel.Firmware.SystemFirmware.Substring(deviceModel.Firmware.SystemFirmware.IndexOf('.') + 1);
                }

                // Shared by every extractor up to the data collection check, after which only the
                // adaptor parameters are used.
                IDeviceController deviceController = DeviceController.GetController(adaptorParams);

                IDeviceWorkerDataAccess deviceWorkerDataAccess = IoC.Instance().Get<IDeviceWorkerDataAccess>();

                // Kept outside the toner step so the prediction step further down can add its
                // fields and write the toners again.
                Toners toners = null;

                try
                {
                    bool? colorDevice = deviceController.GetBoolProperty(PrinterColorantNameOid, "color");
                    TonersExtractor<Toners> tonerExtractor = new TonersExtractor<Toners>(deviceController, deviceModel.IpAddress, colorDevice);
                    toners = tonerExtractor.ExtractProperties();
                    if (toners != null)
                    {
                        // Levels are written now, before prediction, so they persist even when the
                        // later prediction step fails or is skipped.
                        deviceWorkerDataAccess.UpdateDeviceToners(deviceModel.DeviceId, toners, deviceUpdateAdditionalParams);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError($"PollDeviceAfterDiscovering(): Exception occurred during obtaining device toners for device {LogProtector.Hash(deviceModel.DeviceId)} '{deviceModel.ModelName}' [{deviceModel.IpAddress}]: {ex}");
                    ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
                }

                // Under SNMPOnly the device gets toner levels only; firmware, capabilities,
                // counters, optional functions, predictions and certificates are skipped.
                if (featureManager.GetFeatureState().FeatureSet == FeatureSet.SNMPOnly)
                {
                    return;
                }

                try
                {
                    var firmwareExtractor = new FirmwareExtractor(deviceController, deviceModel.IpAddress);

                    DeviceFirmwareExtended firmwareVersionsInfo = firmwareExtractor.ExtractProperties();
                    if (firmwareVersionsInfo != null)
                    {
                        deviceWorkerDataAccess.UpdateDeviceFirmware(deviceModel.DeviceId, deviceModel.IpAddress, firmwareVersionsInfo, deviceUpdateAdditionalParams);
                        firmwareVersionsInfo = null;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError($"PollDeviceAfterDiscovering(): Exception occurred during obtaining device firmware versions for device {LogProtector.Hash(deviceModel.DeviceId)} '{deviceModel.ModelName}' [{deviceModel.IpAddress}]: {ex}");
                    ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
                }

                // Declared outside its try so the counters step can read it; if capability
                // extraction failed it stays null and the counters extractor receives null flags.
                DeviceCapabilityExtended deviceCapability = null;
                try
                {
                    var capabilityExtractor = new CapabilityExtractor(deviceController, deviceModel.IpAddress);

                    deviceCapability = capabilityExtractor.ExtractProperties();
                    if (deviceCapability != null)
                    {
                        deviceWorkerDataAccess.InsertOrUpdateDeviceCapabilities(deviceModel.DeviceId, deviceCapability, deviceUpdateAdditionalParams);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError($"PollDeviceAfterDiscovering(): Exception occurred during obtaining device capabilities for device {LogProtector.Hash(deviceModel.DeviceId)} '{deviceModel.ModelName}' [{deviceModel.IpAddress}]: {ex}");
                    ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
                }

                try
                {
                    var subUnitsExtractor = new SubUnitExtractor(deviceController, deviceModel.IpAddress);

                    List<DeviceOptionUnit> units = subUnitsExtractor.ExtractProperties();
                    // Only a non-empty list is written, so an empty result leaves the stored
                    // option units as they were.
                    if (units != null && units.Count > 0)
                    {
                        deviceWorkerDataAccess.UpdateDeviceOptionUnits(deviceModel.DeviceId, units);
                        units.Clear();
                        units = null;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError($"PollDeviceAfterDiscovering(): Exception occurred during obtaining device option units for device {LogProtector.Hash(deviceModel.DeviceId)} '{deviceModel.ModelName}' [{deviceModel.IpAddress}]: {ex}");
                    ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
                }

                try
                {
                    var panelMessagesExtractor = new PanelMessagesExtractor(deviceController, deviceModel.IpAddress);

                    List<string> messages = panelMessagesExtractor.ExtractProperties();
                    // As with option units, an empty result leaves the stored panel messages
                    // unchanged.
                    if (messages != null && messages.Count > 0)
                    {
                        deviceWorkerDataAccess.UpdateDevicePanelMessages(deviceModel.DeviceId, messages);
                        messages.Clear();
                        messages = null;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError($"PollDeviceAfterDiscovering(): Exception occurred during obtaining device panel messages for device {LogProtector.Hash(deviceModel.DeviceId)} '{deviceModel.ModelName}' [{deviceModel.IpAddress}]: {ex}");
                    ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
                }

                try
                {
                    // Takes the colour and MFP flags from the capability step, which is why that
                    // step runs first.
                    var countersExtractor = new CountersExtractor<DeviceCounters>(
                        deviceModel.DeviceId,
                        deviceModel.IpAddress,
                        deviceController,
                        adaptorParams,
                        deviceCapability?.IsColor,
                        deviceCapability?.IsMFPSupported);
                    DeviceCounters deviceCounters = countersExtractor.ExtractProperties();
                    if (deviceCounters != null)
                    {
                        deviceWorkerDataAccess.InsertOrUpdateAddedTimeDeviceCounters(deviceModel.DeviceId, deviceCounters, deviceUpdateAdditionalParams);

                        deviceCounters = null;
                        deviceCapability = null;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError($"PollDeviceAfterDiscovering(): Exception occurred during obtaining device counters for device {LogProtector.Hash(deviceModel.DeviceId)} '{deviceModel.ModelName}' [{deviceModel.IpAddress}]: {ex}");
                    ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
                }

                try
                {
                    // The permission property is read through the controller before it is
                    // released; optional functions are then extracted from the adaptor parameters
                    // alone.
                    bool dataCollectionEnabled = device_supports_data_collection(deviceController);
                    deviceController = null;
                    if (dataCollectionEnabled)
                    {
                        OptionalFunctionsExtractor extractor = new OptionalFunctionsExtractor(adaptorParams);
                        IEnumerable<OptionalFunction> retrievedOptionalFunctions = extractor.ExtractProperties();
                        if (retrievedOptionalFunctions != null && retrievedOptionalFunctions.Count() > 0)
                        {
                            deviceWorkerDataAccess.UpdateOptionalFunctions(deviceModel.DeviceId, retrievedOptionalFunctions);
                            retrievedOptionalFunctions = Enumerable.Empty<OptionalFunction>();
                            retrievedOptionalFunctions = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError($"PollDeviceAfterDiscovering(): Exception occurred during obtaining device optional functions for device {LogProtector.Hash(deviceModel.DeviceId)} '{deviceModel.ModelName}' [{deviceModel.IpAddress}]: {ex}");
                    ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
                }

                try
                {
                    // add remaining days
                    AddTonerPeriodicDays(deviceModel.DeviceId, toners);

                    deviceWorkerDataAccess.UpdateDeviceToners(deviceModel.DeviceId, toners, deviceUpdateAdditionalParams);

                    toners = null;
                    deviceUpdateAdditionalParams = null;
                }
                catch (Exception ex)
                {
                    Logger.LogError($"PollDeviceAfterDiscovering(): Exception occurred during adding remaining days for device {LogProtector.Hash(deviceModel.DeviceId)} '{deviceModel.ModelName}' [{deviceModel.IpAddress}]: {ex}");
                    ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
                }

                try
                {
                    // Runs last and uses only the adaptor parameters, since the controller
                    // reference was released at the data collection step.
                    var certificatesExtractor = new CertificatesExtractor(deviceModel.DeviceId, adaptorParams);
                    IEnumerable<DeviceCertificate> certificates = certificatesExtractor.ExtractProperties();
                    deviceWorkerDataAccess.UpdateDeviceCertificates(deviceModel.DeviceId, certificates);
                    adaptorParams = null;
                    deviceWorkerDataAccess = null;
                    certificates = Enumerable.Empty<DeviceCertificate>();
                    certificates = null;
                }
                catch (Exception ex)
                {
                    Logger.LogError($"PollDeviceAfterDiscovering(): Exception occurred during obtaining device certificates for device {LogProtector.Hash(deviceModel.DeviceId)} '{deviceModel.ModelName}' [{deviceModel.IpAddress}]: {ex}");
                    ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-step blocks, such as building the adaptor
                // parameters or the controller, which skip all polling.
                Logger.LogError($"PollDeviceAfterDiscovering(): Discovered device polling failed for device {LogProtector.Hash(deviceModel.DeviceId)} '{deviceModel.ModelName}' [{deviceModel.IpAddress}]: {ex}");
                ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
            }
        }

        /// <summary>
        /// True only when the property read returns a RequestResult with no error and at least one
        /// vector entry; a missing or empty vector means optional functions are not read.
        /// </summary>
        private bool device_supports_data_collection(IDeviceController deviceController)
        {
            RequestResult result = (RequestResult)deviceController.GetProperty(DataUsagePermissionOid);
            return result != null && !result.isError() && result.VectorValue != null && result.VectorValue.Count > 0;
        }

        /// <summary>
        /// Adds prediction fields to each toner slot whose current level is non-null and not
        /// negative, using a year of toner history and the counter history. It stops with a warning
        /// if the toners are null, either history is empty or the prediction service is not
        /// registered. A slot with level -1 is skipped while one at 0 is still predicted, and each
        /// slot costs one blocking request.
        /// </summary>
        private void AddTonerPeriodicDays(string deviceId, Toners toners)
        {
            if (toners == null)
            {
                Logger.LogWarning("PollDeviceAfterDiscovering() AddTonerPeriodicDays.toners is null, toner remaining days will not be calculated");
                return;
            }
            var tonersHistory = _deviceDataAccess.Value.GetTonerHistory(deviceId, DataRange.Year);
            if (tonersHistory == null || !tonersHistory.Any())
            {
                Logger.LogWarning("PollDeviceAfterDiscovering() AddTonerPeriodicDays.tonersHistory is null or empty, toner remaining days will not be calculated");
                return;
            }
            var countersHistory = _deviceDataAccess.Value.GetDeviceCountersTotalHistory(deviceId);
            if (countersHistory == null || !countersHistory.Any())
            {
                Logger.LogWarning("PollDeviceAfterDiscovering() AddTonerPeriodicDays.countersHistory is null or empty, toner remaining days will not be calculated");
                return;
            }
            // Blocks on the registry lookup; a null result means the service is not registered and
            // no prediction is attempted.
            var predictionService = _registryClient.Value.GetService(ServiceName.TonerReplacementPredictionService).Result;
            if (predictionService == null)
            {
                Logger.LogWarning("PollDeviceAfterDiscovering() AddTonerPeriodicDays.TonerReplacementPredictionService is null skip");
                return;
            }
            // Built once from the service endpoint and reused for every colour request below.
            var requestUrl = TonerReplacementPredictionRoutes.ViewRouteHelper(predictionService.ServiceEndpoint.ToString(), "full/predict");

            // Each colour block follows the same pattern: request a prediction from the full
            // history, then copy the dates, pages and last change, and set the flag to mark the
            // prediction as present.
            if (toners.Black != null && toners.Black >= 0)
            {
                var output = GetTonerReplacementPredictionPO(tonersHistory, countersHistory, TonerColor.Black, requestUrl);

                if (output != null)
                {
                    toners.BlackExchangePredictedDate = output.DateOfEmpty;
                    toners.BlackExchangePredictedDateFlag = true;
                    // Derived from DateOfEmpty, so a date 3.7 days ahead stores 3 and a past date
                    // stores 0.
                    toners.BlackExchangePredictedDay = GetRemainingDaysFromDateTime(output.DateOfEmpty);
                    toners.BlackDateOfLow = output.DateOfLow;
                    toners.BlackPagesToEmpty = output.PagesToEmpty;
                    toners.BlackTonerLastChange = output.LastTonerReplacementDate;
                }
            }

            if (toners.Black2 != null && toners.Black2 >= 0)
            {
                var output = GetTonerReplacementPredictionPO(tonersHistory, countersHistory, TonerColor.Black2, requestUrl);

                if (output != null)
                {
                    toners.Black2ExchangePredictedDate = output.DateOfEmpty;
                    toners.Black2ExchangePredictedDateFlag = true;
                    toners.Black2ExchangePredictedDay = GetRemainingDaysFromDateTime(output.DateOfEmpty);
                    toners.Black2DateOfLow = output.DateOfLow;
                    toners.Black2PagesToEmpty = output.PagesToEmpty;
                    toners.Black2TonerLastChange = output.LastTonerReplacementDate;
                }
            }

            if (toners.Magenta != null && toners.Magenta >= 0)
            {
                var output = GetTonerReplacementPredictionPO(tonersHistory, countersHistory, TonerColor.Magenta, requestUrl);

                if (output != null)
                {
                    toners.MagentaExchangePredictedDate = output.DateOfEmpty;
                    toners.MagentaExchangePredictedDateFlag = true;
                    toners.MagentaExchangePredictedDay = GetRemainingDaysFromDateTime(output.DateOfEmpty);
                    toners.MagentaDateOfLow = output.DateOfLow;
                    toners.MagentaPagesToEmpty = output.PagesToEmpty;
                    toners.MagentaTonerLastChange = output.LastTonerReplacementDate;
                }
            }

            if (toners.Magenta2 != null && toners.Magenta2 >= 0)
            {
                var output = GetTonerReplacementPredictionPO(tonersHistory, countersHistory, TonerColor.Magenta2, requestUrl);

                if (output != null)
                {
                    toners.Magenta2ExchangePredictedDate = output.DateOfEmpty;
                    toners.Magenta2ExchangePredictedDateFlag = true;
                    toners.Magenta2ExchangePredictedDay = GetRemainingDaysFromDateTime(output.DateOfEmpty);
                    toners.Magenta2DateOfLow = output.DateOfLow;
                    toners.Magenta2PagesToEmpty = output.PagesToEmpty;
                    toners.Magenta2TonerLastChange = output.LastTonerReplacementDate;
                }
            }

            if (toners.Cyan != null && toners.Cyan >= 0)
            {
                var output = GetTonerReplacementPredictionPO(tonersHistory, countersHistory, TonerColor.Cyan, requestUrl);

                if (output != null)
                {
                    toners.CyanExchangePredictedDate = output.DateOfEmpty;
                    toners.CyanExchangePredictedDateFlag = true;
                    toners.CyanExchangePredictedDay = GetRemainingDaysFromDateTime(output.DateOfEmpty);
                    toners.CyanDateOfLow = output.DateOfLow;
                    toners.CyanPagesToEmpty = output.PagesToEmpty;
                    toners.CyanTonerLastChange = output.LastTonerReplacementDate;
                }
            }

            if (toners.Cyan2 != null && toners.Cyan2 >= 0)
            {
                var output = GetTonerReplacementPredictionPO(tonersHistory, countersHistory, TonerColor.Cyan2, requestUrl);

                if (output != null)
                {
                    toners.Cyan2ExchangePredictedDate = output.DateOfEmpty;
                    toners.Cyan2ExchangePredictedDateFlag = true;
                    toners.Cyan2ExchangePredictedDay = GetRemainingDaysFromDateTime(output.DateOfEmpty);
                    toners.Cyan2DateOfLow = output.DateOfLow;
                    toners.Cyan2PagesToEmpty = output.PagesToEmpty;
                    toners.Cyan2TonerLastChange = output.LastTonerReplacementDate;
                }
            }

            if (toners.Yellow != null && toners.Yellow >= 0)
            {
                var output = GetTonerReplacementPredictionPO(tonersHistory, countersHistory, TonerColor.Yellow, requestUrl);

                if (output != null)
                {
                    toners.YellowExchangePredictedDate = output.DateOfEmpty;
                    toners.YellowExchangePredictedDateFlag = true;
                    toners.YellowExchangePredictedDay = GetRemainingDaysFromDateTime(output.DateOfEmpty);
                    toners.YellowDateOfLow = output.DateOfLow;
                    toners.YellowPagesToEmpty = output.PagesToEmpty;
                    toners.YellowTonerLastChange = output.LastTonerReplacementDate;
                }
            }

            if (toners.Yellow2 != null && toners.Yellow2 >= 0)
            {
                var output = GetTonerReplacementPredictionPO(tonersHistory, countersHistory, TonerColor.Yellow2, requestUrl);

                if (output != null)
                {
                    toners.Yellow2ExchangePredictedDate = output.DateOfEmpty;
                    toners.Yellow2ExchangePredictedDateFlag = true;
                    toners.Yellow2ExchangePredictedDay = GetRemainingDaysFromDateTime(output.DateOfEmpty);
                    toners.Yellow2DateOfLow = output.DateOfLow;
                    toners.Yellow2PagesToEmpty = output.PagesToEmpty;
                    toners.Yellow2TonerLastChange = output.LastTonerReplacementDate;
                }
            }
            predictionService = null;
            // The histories are cleared only after every colour has used them.
            tonersHistory.Clear();
            tonersHistory = null;
            countersHistory.Clear();
            countersHistory = null;
        }

        /// <summary>
        /// Posts the whole history for one colour and blocks on the response. A null response is
        /// logged with the history sizes. A response whose Result reads "Failure" in any letter
        /// case is logged with its fields but still returned, so AddTonerPeriodicDays copies its
        /// values and sets the flag as for any non-null output.
        /// </summary>
        private PredictionOutput GetTonerReplacementPredictionPO(List<Toners> devTonersList, List<DeviceCounters> devCounters, TonerColor tonerColor, string requestUrl)
        {
            FullInput fullInput = new FullInput
            {
                DeviceHistory = GetFullMetrics(devTonersList, devCounters, tonerColor)
            };

            PredictionOutput Q = PostHelper.PostRequestWithStringResponse<FullInput, PredictionOutput>
                (requestUrl, fullInput).Result;

            if (Q == null)
            {
                Logger.LogDebug("PollDeviceAfterDiscovering() AddTonerPeriodicDays output is null toner count {0}, countersHistryCount {1}",
                    devTonersList.Count, devCounters.Count);
            }
            else
            {
                if (Q.Result != null && Q.Result.ToUpper() == "Failure".ToUpper())
                {
                    Logger.LogDebug("PollDeviceAfterDiscovering() AddTonerPeriodicDays DateOfEmpty {0}, DateOfLow {1}, PagesToEmpty {2}, LastTonerReplacementDate {3}, Message={4}",
                        Q.DateOfEmpty, Q.DateOfLow, Q.PagesToEmpty, Q.LastTonerReplacementDate, Q.Message);
                }
            }

            return Q;
        }

        /// <summary>
        /// Builds one row per toner history entry, in history order, with that entry's timestamp,
        /// its clamped level for the chosen colour and a counter from the nearest counter entry in
        /// time. Black takes TotalTotal while every other colour, Black2 included, takes
        /// CopierFullColor. Example: a toner entry at 10:00 with counters at 09:00 and 10:30 uses
        /// the 10:30 entry, 30 minutes away.
        /// </summary>
        private List<FullMetrics> GetFullMetrics(List<Toners> devTonersList, List<DeviceCounters> countersHistory, TonerColor color)
        {
            var fullMetricsList = new List<FullMetrics>();

            foreach (var devToners in devTonersList)
            {
                var row = new FullMetrics
                {
                    Timestamp = devToners.Added,
                };

                switch (color)
                {
                    case TonerColor.Black:
                        row.TonerLevel = TonerLevelValue(devToners.Black);
                        break;
                    case TonerColor.Magenta:
                        row.TonerLevel = TonerLevelValue(devToners.Magenta);
                        break;
                    case TonerColor.Cyan:
                        row.TonerLevel = TonerLevelValue(devToners.Cyan);
                        break;
                    case TonerColor.Yellow:
                        row.TonerLevel = TonerLevelValue(devToners.Yellow);
                        break;
                    case TonerColor.Black2:
                        row.TonerLevel = TonerLevelValue(devToners.Black2);
                        break;
                    case TonerColor.Magenta2:
                        row.TonerLevel = TonerLevelValue(devToners.Magenta2);
                        break;
                    case TonerColor.Cyan2:
                        row.TonerLevel = TonerLevelValue(devToners.Cyan2);
                        break;
                    case TonerColor.Yellow2:
                        row.TonerLevel = TonerLevelValue(devToners.Yellow2);
                        break;
                }

                // Sorts the counter history by absolute time distance for each row; OrderBy is
                // stable, so a tie goes to the entry earlier in the list, and First relies on
                // AddTonerPeriodicDays having rejected an empty history.
                var clostestCounter = countersHistory.OrderBy(t => Math.Abs((t.Added - devToners.Added).Ticks)).First();
                if (clostestCounter != null)
                {
                    // Passes through the same clamp as levels, so a null or negative counter
                    // becomes 0.
                    row.DeviceCounter = CounterValue(color == TonerColor.Black ? clostestCounter.TotalTotal : clostestCounter.CopierFullColor);
                }

                fullMetricsList.Add(row);
            }

            return fullMetricsList;
        }

        /// <summary>
        /// Null in gives null out; otherwise the whole days between now in UTC and the date,
        /// truncated toward zero and floored at 0, so 3.7 days ahead gives 3 and 2 days past gives
        /// 0.
        /// </summary>
        private int? GetRemainingDaysFromDateTime(DateTime? dateTime)
        {
            if (dateTime == null)
            {
                return null;
            }
            // Compared with DateTime.UtcNow whatever the Kind of the given value.
            var totalDays = ((DateTime)dateTime - DateTime.UtcNow).TotalDays;
            return Math.Max(0, (int)totalDays);
        }

        /// <summary>
        /// Public as well as used after discovery; empty arguments throw, but lookup failures,
        /// including an unparsable IP inside the try, only log and store a null name.
        /// </summary>
        public void UpdateDeviceDomainNameByIp(string deviceId, string deviceIp)
        {
            if (string.IsNullOrEmpty(deviceId))
            {
                throw new ArgumentException("Invalid Device ID was passed");
            }
            if (string.IsNullOrEmpty(deviceIp))
            {
                throw new ArgumentException("Invalid Device IP Address was passed");
            }

            string domainName = null;

            try
            {
                // Blocks on the asynchronous reverse lookup; the exception from a failed task is
                // caught below like any other.
                domainName = DnsClient.GetHostNameAsync(IPAddress.Parse(deviceIp)).Result;
            }
            catch (Exception e)
            {
                Logger.LogError(e, "UpdateDeviceDomainNameByIp(): Unable to obtain domain name for device " + LogProtector.Hash(deviceId) + ": exception occurred");
                domainName = null;
            }

            Logger.LogDebug("UpdateDeviceDomainNameByIp(): Updating domain name for device " + LogProtector.Hash(deviceId) + ": domain name " + domainName);

            // Called even when the lookup failed, so the stored name is overwritten with null.
            _deviceDataAccess.Value.UpdateDeviceDomainName(deviceId, deviceIp, domainName);
        }

        /// <summary>
        /// Reads the serial number through the stored interface rather than the discovered one, to
        /// test whether the device still answers there. Any exception gives false with a null
        /// serial; a successful read returns true even if the value is null, which then fails the
        /// equality check in IsSaveDiscoveredDevice.
        /// </summary>
        private bool TryGetExistingDeviceSerialNumber(ExistingDeviceInfo existingDevice, out string serialNumber)
        {
            try
            {
                var existingDeviceController = DeviceController.GetController(existingDevice.AdaptorParams);
                serialNumber = existingDeviceController.GetStringProperty(PrinterSerialNumberOid);

                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "TryGetExistingDeviceSerialNumber(): Exception occurred");

                serialNumber = null;
                return false;
            }
        }
    }
}
