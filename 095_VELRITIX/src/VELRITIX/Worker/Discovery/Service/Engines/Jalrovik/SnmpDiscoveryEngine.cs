/*
 * Discovers one networked device over SNMP and builds a DeviceModelExtended that describes it.
 * GetInitialDeviceData chooses SNMPv3, SNMPv1/v2 or both from the connection flags and calls
 * DiscoverDevice for each attempt. DiscoverDevice probes SNMP reachability and lets
 * InitializeDevice pick a device controller (brand-level, generic or model-specific) and read
 * identity data. A fixed sequence of Fetch methods then fills firmware, status, capabilities,
 * authentication mode, either document box quota or KSLP data, and registration state into the
 * same model. The feature set, read once in the constructor, chooses between the KSLP and quota
 * steps and skips some fields. Missing identity, status or firmware read failures abort discovery
 * with exceptions, while most optional reads log their errors and leave the matching Specified
 * flags unset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.Extensions.Logging;
using App.Adaptors;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.Services;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Worker.Discovery.Service.Abstract;
using VELRITIX.Worker.Discovery.Service.Exceptions;

namespace VELRITIX.Worker.Discovery.Service.Engines.Jalrovik
{
    /// <summary>
    ///  The class implements an SNMP browser.
    /// </summary>
    public class SnmpDiscoveryEngine : IJalrovikDiscoveryEngine
    {
        /// <summary>
        /// Poid value for get state.
        /// </summary>
        private static readonly string _poidGetState = Mib.Instance.GetOid("prtGeneralReset", 1);

        /// <summary>
        /// logger instance
        /// </summary>
        private static ILogger<SnmpDiscoveryEngine> _logger = Logger.Create<SnmpDiscoveryEngine>();

        /// <summary>
        /// The brand name Jalrovik
        /// </summary>
        private const string BrandNameJalrovik = "JALROVIK";

        /// <summary>
        /// The brand name Generic
        /// </summary>
        private const string BrandNameGeneric = "GENERIC";

        /// <summary>
        /// Timeout in milliseconds for initial SNMP check
        /// </summary>
        private const int SmnpCheckTimeoutInMilliseconds = 300;

        /// <summary>
        /// Default number of capability checks attempts
        /// </summary>
        private const int DefaultCapabilityRequestAttempts = 2;

        /// <summary>
        /// Delay between capability checks
        /// </summary>
        private const int DefaultCapabilityRequestDelay = 100;

        /// <summary>
        /// Error code returned for an invalid parameter.
        /// </summary>
        private const int InvalidParamErrorCode = 8002;

        /// <summary>
        /// Property identifiers requested from the device.
        /// </summary>
        private const int DeviceStatePropertyId = 5001;
        private const int DeviceLocationPropertyId = 5002;
        private const int DeviceModelPropertyId = 5003;
        private const int DeviceBaseModelNamePropertyId = 5004;
        private const int DevicePrintSpeedPropertyId = 5005;
        private const int DeviceSerialNumberPropertyId = 5012;
        private const int DeviceAssetNumberPropertyId = 5013;
        private const int DeviceSystemFirmwarePropertyId = 5014;
        private const int DeviceEngineFirmwarePropertyId = 5015;
        private const int DeviceMacAddressPropertyId = 5016;
        private const int DeviceHostNamePropertyId = 5021;
        private const int DeviceEquipmentIdPropertyId = 5040;
        private const int DeviceBrandNamePropertyId = 5041;
        private const int DeviceDescriptionPropertyId = 5042;
        private const int DeviceOemBrandNamePropertyId = 5117;
        private const int NetAuthUserNamePropertyId = 6700;
        private const int NetSubnetMaskPropertyId = 10008;
        private const int DordalixServerUrlPropertyId = 60025;
        /// <summary>
        /// Read as a string in FetchDocumentBoxMaxQuota, where only a value containing "Yes" allows
        /// the quota query.
        /// </summary>
        private const int DeviceOptionalHddStatePropertyId = 2104324;
        private const int DeviceApplicationsPropertyId = 2104378;
        private const int DeviceFeaturesPropertyId = 2147152;

        /// <summary>
        /// Holds if device support KCP or not.
        /// </summary>
        private FeatureSet _devicetype;

        /// <summary>
        ///  Feature state provider instanse.
        /// </summary>
        private IFeatureStateProvider _featureStateProvider = IoC.Instance().Get<IFeatureStateProvider>();

        /// <summary>
        /// Device data access to work with device entity in database.
        /// </summary>
        private readonly IDeviceDataAccess _deviceDataAccess;

        /// <summary>
        /// Initializes a new instance of the engine.
        /// </summary>
        /// <param name="deviceDataAccess">deviceDataAccess</param>
        public SnmpDiscoveryEngine(IDeviceDataAccess deviceDataAccess)
        {
            // Stored for injection only; no method shown here reads it.
            _deviceDataAccess = deviceDataAccess;

            // The feature set is captured once per engine instance, so this instance never sees
            // later changes to the feature state. DiscoverDevice, FetchInitialDeviceData and
            // FetchDeviceCapabilities all branch on this cached value.
            _devicetype = _featureStateProvider.GetFeatureState().FeatureSet;
        }

        #region [IJalrovikDiscoveryEngine]

        /// <see cref="IJalrovikDiscoveryEngine.GetInitialDeviceData"/>
        public List<DeviceModel> GetInitialDeviceData(
            IPAddress ipAddress,
            DeviceConnectionParams connectionParams,
            IReadOnlyCollection<string> deletedDeviceIds)
        {
            // Stays null when neither protocol flag is set, and in that case the returned list
            // holds a single null entry.
            DeviceModel device = null;

            if (connectionParams.IsUseSnmpv3)
            {
                try
                {
                    // The v3 attempt runs on a clone with IsUseSnmpv1v2 cleared, so that attempt
                    // uses SNMPv3 alone.
                    var snmpv3ConnectionParams = connectionParams.Clone();
                    snmpv3ConnectionParams.IsUseSnmpv1v2 = false;
                    device = DiscoverDevice(ipAddress, snmpv3ConnectionParams, deletedDeviceIds);
                }
                catch (Exception ex)
                {
                    // A v3 failure is rethrown only when v1/v2 is not enabled. Otherwise the
                    // exception is dropped and the v1/v2 attempt below gets its chance.
                    if(!connectionParams.IsUseSnmpv1v2)
                    {
                        throw ex;
                    }
                }
            }

            // Runs when v1/v2 is enabled and the v3 attempt was not enabled, threw, or returned
            // null. DiscoverDevice returns null when InitializeDevice yields no model or no
            // controller.
            if(connectionParams.IsUseSnmpv1v2 && device == null)
            {
                try
                {
                    var snmpv1v2ConnectionParams = connectionParams.Clone();
                    // The fallback clone has IsUseSnmpv3 cleared, so this second attempt uses
                    // v1/v2 only.
                    snmpv1v2ConnectionParams.IsUseSnmpv3 = false;
                    device = DiscoverDevice(ipAddress, snmpv1v2ConnectionParams, deletedDeviceIds);
                }
                catch (Exception ex)
                {
                    // The block runs only with device null, and a throwing DiscoverDevice never
                    // assigns it, so this test holds on every exception and the v1/v2 error is
                    // rethrown.
                    if(device == null)
                    {
                        throw ex;
                    }
                }
            }

            // The list always has exactly one element, which is null only if no attempt produced a
            // device without throwing.
            return new List<DeviceModel>()
            {
                device
            };
        }
        #endregion


        #region [Private methods]
        /// <summary>
        /// Discover a device.
        /// </summary>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="connectionParams">Connection parameters.</param>
        /// <param name="deletedDeviceIds">Deleted device IDs.</param>
        /// <returns>Device information.</returns>
        private DeviceModel DiscoverDevice(IPAddress ipAddress, DeviceConnectionParams connectionParams, IReadOnlyCollection<string> deletedDeviceIds)
        {
            _logger.LogDebug($"DiscoverDevice(): Started. IP: {ipAddress}");

            // InitializeDevice either returns a model or throws. The null test also covers a
            // controller that the factory returned as null.
            var extendedDevice = this.InitializeDevice(ipAddress, connectionParams, out IDeviceController deviceController);

            if (extendedDevice != null && deviceController != null)
            {
                //Device is deleted and got it's IP. 
                if (deletedDeviceIds.Any(x => x == extendedDevice.DeviceId))
                {
                    string error = $"IP address {ipAddress} was skipped during discovering " +
                    $"for a device with id = {extendedDevice.DeviceId} " +
                    "has been deleted";
                    _logger.LogDebug("DiscoverDevice(): " + error);
                    // The thrown exception reaches GetInitialDeviceData. There the v3 path may try
                    // v1/v2, which finds the same id and throws again.
                    throw new Exception(error);
                }

                // The order matters. FetchDocumentBoxMaxQuota reads the HDD and fax flags that
                // FetchDeviceCapabilities sets. FetchDORDALIXRegistration reads the id, names and
                // serial number set in InitializeDevice. The firmware and initial-data steps can
                // throw and abort discovery, while the capability step swallows its errors.
                FetchBasicDeviceFirmwares(ref extendedDevice, deviceController);
                FetchInitialDeviceData(ref extendedDevice, deviceController);
                FetchDeviceCapabilities(ref extendedDevice, deviceController);
                FetchAuthenticationMode(ref extendedDevice, deviceController);

                // Must be set before FetchDocumentBoxMaxQuota, FetchKslpInfo and
                // FetchDORDALIXRegistration, which all build adaptor parameters from ConnParams.
                extendedDevice.ConnParams = connectionParams;

                // The KSLP step and the document box quota step are mutually exclusive, chosen by
                // the feature set cached in the constructor.
                if (_devicetype == FeatureSet.JalrovikDiscoveryAndMonitoring)
                {
                    FetchKslpInfo(ref extendedDevice, ipAddress, deviceController);
                }
                else
                {
                    FetchDocumentBoxMaxQuota(ref extendedDevice, ipAddress, deviceController);
                }

                // Runs for every device. The method itself skips the registration check for brands
                // that IsJalrovikVendor rejects and for USB controllers.
                FetchDORDALIXRegistration(ref extendedDevice, deviceController);

                _logger.LogDebug($"DiscoverDevice(): DeviceModel built for IP: {ipAddress}");

                return extendedDevice;
            }

            return null;
        }

        /// <summary>
        /// Obtaining information about the selected device
        /// </summary>
        /// <param name="ipAddress">The IP address of the device</param>
        /// <param name="adaptorConnectionParams">All the information that needs to be connected is set</param>
        /// <param name="deviceController">Device controller.</param>
        /// <returns>Information about the device</returns>
        private DeviceModelExtended InitializeDevice(IPAddress ipAddress, DeviceConnectionParams adaptorConnectionParams, out IDeviceController deviceController)
        {
            // Both null checks throw ArgumentNullException. The connection params are checked only
            // after the model object is created, which matters only for the order of failures.
            if (ipAddress == null)
            {
                throw new ArgumentNullException(nameof(ipAddress));
            }

            // SortableIpAddress comes from IpHelper so that stored addresses can be ordered
            // numerically instead of as text.
            var extendedDevice = new DeviceModelExtended
            {
                IpAddress = ipAddress.ToString(),
                SortableIpAddress = IpHelper.GetConvertedIpAddress(ipAddress)
            };

            if (adaptorConnectionParams == null)
            {
                throw new ArgumentNullException("connectionParams");
            }

            // CheckSnmpResponce catches its own errors and returns false, so any probe failure
            // surfaces here as NoDeviceConnectionException before a controller is created.
            if (!CheckSnmpResponce(ipAddress, adaptorConnectionParams))
            {
                throw new NoDeviceConnectionException($"Device {ipAddress} is not connected by SNMP");
            }

            // The same adaptor params object is passed to every controller created below, so the
            // VersionSystem written later is shared with the controller that already exists.
            var adaptorSoapParams = AdaptorParamsFactory.CreateAdaptorParams(adaptorConnectionParams, ipAddress);

            // Starts with the brand-level JALROVIK controller because the brand is not known yet.
            // It may be replaced below by a generic or a model-specific controller.
            deviceController = DeviceController.GetController(BrandNameJalrovik, adaptorSoapParams);

            // Per-request options are shared by all identity reads, with retries of at least 3 and
            // a timeout of at least 15000 ms. For example, SnmpTimeout 5 gives 5000 ms, which is
            // raised to 15000, while SnmpRetries 5 stays 5.
            var hash = new Hashtable();
            var timeoutInMsec = (int)TimeSpan.FromSeconds(adaptorConnectionParams.SnmpTimeout).TotalMilliseconds;
            hash["snmp-retry"] = Math.Max(3, adaptorConnectionParams.SnmpRetries);
            hash["snmp-timeout"] = Math.Max(15000, timeoutInMsec);

            // The model name is mandatory. Each identity read makes 2 attempts 100 ms apart, and
            // an error or empty string counts as a miss, so a silent device costs two request
            // timeouts plus 200 ms before this throws.
            string modelName = GetStringPropertyWithRetry(deviceController, DeviceModelPropertyId, hash, DefaultCapabilityRequestAttempts, DefaultCapabilityRequestDelay);
            if (string.IsNullOrWhiteSpace(modelName))
            {
                _logger.LogDebug($"(InitializeDevice(). Device IP: {ipAddress} - Unable to add device with empty model name");

                throw new Exception($"Device {ipAddress} modelName is empty");
            }

            extendedDevice.ModelName = modelName;

            // The brand is read from the brand-level controller, since the brand decides which
            // controller is used afterwards.
            string brandName = GetStringPropertyWithRetry(deviceController, DeviceBrandNamePropertyId, hash, DefaultCapabilityRequestAttempts, DefaultCapabilityRequestDelay);
            if (string.IsNullOrWhiteSpace(brandName))
            {
                // Falls back to the first word of the model name. For example, "JALROVIK M2040"
                // yields "JALROVIK".
                brandName = modelName.Split(' ').FirstOrDefault();
                _logger.LogDebug($"InitializeDevice(). Device IP: {ipAddress} - Brand name is empty. Get brand name: {brandName} from model name: {modelName}");
            }

            extendedDevice.BrandName = brandName;

            // From here on, isJalrovik decides the controller, the id rules and the agent version
            // lookup. A brand it rejects switches to the generic controller before the base model
            // name is read.
            var isJalrovik = AdaptorParamsFactory.IsJalrovikVendor(brandName);
            if (!isJalrovik)
            {
                _logger.LogDebug($"InitializeDevice(). Device IP: {ipAddress} - Printer is not JALROVIK device. Brand name = '{brandName}'");

                deviceController = DeviceController.GetController(BrandNameGeneric, adaptorSoapParams);
            }

            // The base model name is optional. When it is empty, BaseModelName stays unset, and
            // the later ModelHandler, document box and login lookups receive whatever that
            // property holds.
            string baseModelName = GetStringPropertyWithRetry(deviceController, DeviceBaseModelNamePropertyId, hash, DefaultCapabilityRequestAttempts, DefaultCapabilityRequestDelay);
            if (!string.IsNullOrWhiteSpace(baseModelName))
            {
                extendedDevice.BaseModelName = baseModelName;
                extendedDevice.BaseModelNameSpecified = true;
            }

            if(isJalrovik)
            {
                //If base model name is set and brandName is JALROVIK
                //I want to obtain a new DeviceController value by base model Name
                string realModelName = modelName;
                // Checking IsJalrovikVendor again is redundant inside this branch. A non-empty base
                // model name takes priority over the reported model name when picking the
                // controller.
                if(AdaptorParamsFactory.IsJalrovikVendor(brandName) && !string.IsNullOrWhiteSpace(baseModelName))
                {
                    realModelName = baseModelName;
                }

                //I set the Controller based on the version of the current system
                var hostSystemFirmware = DeviceControllerExtensions.GetStringProperty(deviceController, DeviceSystemFirmwarePropertyId);
                // VersionSystem keeps everything after the first dot of the system firmware. For
                // example, "2R0.C1A.000" gives "C1A.000". With no dot, IndexOf returns -1,
                // Substring(0) keeps the whole string, and an empty or null firmware gives an
                // empty string.
                adaptorSoapParams.AdaptorSoapParams.VersionSystem = string.IsNullOrEmpty(hostSystemFirmware)
                    ? string.Empty
                    : hostSystemFirmware.Substring(hostSystemFirmware.IndexOf('.') + 1);
                // The candidate controller is probed with a firmware read. Only the
                // InvalidParamErrorCode error keeps the current controller. Any other result,
                // including other error codes, adopts the model-specific one.
                var oldDeviceController = DeviceController.GetController(realModelName, adaptorSoapParams);
                var res = (RequestResult)oldDeviceController.GetProperty(DeviceSystemFirmwarePropertyId, hash);

                if (res.getError() != InvalidParamErrorCode)
                {
                    _logger.LogDebug($"InitializeDevice(). Device IP: {ipAddress} - Replacing jalrovik-generic controller with a model-specific one");
                    deviceController = oldDeviceController;
                }
                else
                {
                    _logger.LogDebug($"InitializeDevice(). Device IP: {ipAddress} - We got an invalid model specific controller, continue to use jalrovik-generic controller instead");
                }
            }

            // The serial number is read from whichever controller was chosen above, so a
            // model-specific controller answers this and all later reads.
            var serialNumber = GetStringPropertyWithRetry(deviceController, DeviceSerialNumberPropertyId, hash, DefaultCapabilityRequestAttempts, DefaultCapabilityRequestDelay);
            // JALROVIK devices need a serial number for their id. Other vendors may continue
            // without one and rely on the MAC address.
            if (AdaptorParamsFactory.IsJalrovikVendor(brandName) && string.IsNullOrWhiteSpace(serialNumber))
            {
                _logger.LogDebug($"InitializeDevice(). Device IP: {ipAddress} - Unable to add JALROVIK device with empty serial number");

                throw new Exception($"Device {ipAddress} is JALROVIK but serialNumber is empty");
            }

            extendedDevice.SerialNumber = serialNumber;

            // The MAC address is coalesced to an empty string so that BuildDeviceId always
            // receives a non-null value. Only a non-blank value is stored on the model.
            var macAddress = GetStringPropertyWithRetry(deviceController, DeviceMacAddressPropertyId, hash, DefaultCapabilityRequestAttempts, DefaultCapabilityRequestDelay) ?? string.Empty;
            if (!string.IsNullOrWhiteSpace(macAddress))
            {
                extendedDevice.MACAddress = macAddress;
                extendedDevice.MACAddressSpecified = true;
            }

            // BuildDeviceId gets the vendor flag together with the serial number and MAC address.
            // A null id aborts the whole discovery of this address.
            var deviceId = AdaptorParamsFactory.BuildDeviceId(isJalrovik, serialNumber, macAddress);
            if (deviceId == null)
            {
                _logger.LogDebug($"InitializeDevice(). Device IP: {ipAddress} - Unable to add device using empty device id");

                throw new Exception($"Device {ipAddress} deviceId is empty");
            }

            extendedDevice.DeviceId = deviceId;

            // Get Device Agent Version based on the 'FileName' from Device
            var deviceAgentVersion = DeviceAgentVersionService.GetDeviceAgentVersion(deviceController, modelName, isJalrovik);

            // The agent version is derived from the final controller, the reported model name and
            // the vendor flag.
            extendedDevice.DeviceAgentVersion = deviceAgentVersion;

            // The id and serial number are passed through LogProtector.Hash before logging.
            // HostName, Status and AuthenticationMode are not fetched until later steps, so this
            // line logs their defaults.
            _logger.LogDebug($"InitializeDevice(). Initialized device: " +
                $"DeviceId - {LogProtector.Hash(extendedDevice.DeviceId)}, " +
                $"SerialNumber - {LogProtector.Hash(extendedDevice.SerialNumber)}, " +
                $"ModelName - {extendedDevice.ModelName}, " +
                $"BaseModelName - {extendedDevice.BaseModelName}, " +
                $"IpAddress - {extendedDevice.IpAddress}, " +
                $"HostName - {extendedDevice.HostName}, " +
                $"MACAddress - {extendedDevice.MACAddress}, " +
                $"BrandName - {extendedDevice.BrandName}, " +
                $"Status - {extendedDevice.Status}, " +
                $"AuthenticationMode - {extendedDevice.AuthenticationMode}");

            return extendedDevice;
        }

        /// <summary>
        /// Fetches firmware data.
        /// </summary>
        /// <param name="extendedDevice">Device which needs firmware information.</param>
        /// <param name="deviceController">Device controller.</param>
        private void FetchBasicDeviceFirmwares(ref DeviceModelExtended extendedDevice,
            IDeviceController deviceController)
        {
            // Both firmware reads are mandatory in the sense that any exception is logged and
            // rethrown, which aborts DiscoverDevice. A read that fails without throwing only
            // leaves its Specified flag false.
            DeviceFirmwareExtended firmware = new DeviceFirmwareExtended();
            try
            {
                firmware.SystemFirmwareSpecified = deviceController.TryGetStringProperty(
                    DeviceSystemFirmwarePropertyId, out string systemFirmware, _logger);
                firmware.SystemFirmware = systemFirmware;
            }
            catch (Exception exception)
            {
                _logger.LogError($"FetchBasicDeviceFirmwares(). Device IP: {deviceController.IpAddress} - " +
                             $"Exception occurred during fetching firmware versions with id = {DeviceSystemFirmwarePropertyId}: {exception}");

                throw;
            }

            try
            {
                firmware.EngineFirmwareSpecified = deviceController.TryGetStringProperty(
                    DeviceEngineFirmwarePropertyId, out string engineFirmware, _logger);
                firmware.EngineFirmware = engineFirmware;
            }
            catch (Exception exception)
            {
                _logger.LogError($"FetchBasicDeviceFirmwares(). Device IP: {deviceController.IpAddress} - " +
                             $"Exception occurred during fetching firmware versions with id = {DeviceEngineFirmwarePropertyId}: {exception}");

                throw;
            }

            // Firmware is attached only after both reads have completed, so a throw never leaves a
            // half-filled firmware object on the model.
            extendedDevice.Firmware = firmware;
            _logger.LogDebug($"FetchBasicDeviceFirmwares(). Device IP: {deviceController.IpAddress} - " +
                         $"fetched system & engine firmware versions.");
        }

        /// <summary>
        /// Fetches device data.
        /// </summary>
        /// <param name="extendedDevice">Device to fetch information about.</param>
        /// <param name="deviceController">Device controller.</param>
        private void FetchInitialDeviceData(ref DeviceModelExtended extendedDevice,
            IDeviceController deviceController)
        {
            try
            {
                // Host name and location are optional. On an exception each is reset to an empty
                // string with Specified false, and discovery continues.
                extendedDevice.HostNameSpecified = deviceController.TryGetStringProperty(
                    DeviceHostNamePropertyId, out string hostName, _logger);
                extendedDevice.HostName = hostName;
            }
            catch (Exception exception)
            {
                _logger.LogDebug($"FetchInitialDeviceData(). Device IP: {extendedDevice.IpAddress} - " +
                             $"Exception occurred during fetching host name - " +
                             $"Exception Message: {exception.Message}");

                extendedDevice.HostName = string.Empty;
                extendedDevice.HostNameSpecified = false;
            }

            try
            {
                extendedDevice.LocationSpecified = deviceController.TryGetStringProperty(
                    DeviceLocationPropertyId, out string location, _logger);
                extendedDevice.Location = location;
            }
            catch (Exception exception)
            {
                _logger.LogDebug($"FetchInitialDeviceData(). Device IP: {extendedDevice.IpAddress} - " +
                             $"Exception occurred during fetching location - " +
                             $"Exception Message: {exception.Message}");

                extendedDevice.Location = string.Empty;
                extendedDevice.LocationSpecified = false;
            }

            // Status is required. An empty or missing value throws and aborts discovery, and a
            // non-empty raw value is translated by DeviceStatuses.Map.
            string deviceState = deviceController.GetStringProperty(DeviceStatePropertyId);

            if (!string.IsNullOrEmpty(deviceState))
            {
                extendedDevice.Status = DeviceStatuses.Map(deviceState);
            }
            else
            {
                _logger.LogError($"FetchInitialDeviceData(). Device IP: {extendedDevice.IpAddress} - " +
                             $"Unable to obtain status.");

                throw new Exception($"Unable to obtain status from device {extendedDevice.IpAddress}");
            }

            try
            {
                // Unlike the other reads, the OEM brand request carries the model and brand names
                // collected in InitializeDevice in its request hash.
                Hashtable hash = new Hashtable
                {
                    ["DEV_MODELNAME"] = extendedDevice.ModelName,
                    ["DEV_BRANDNAME"] = extendedDevice.BrandName,
                };

                RequestResult res = deviceController.GetProperty(DeviceOemBrandNamePropertyId, hash) as RequestResult;
                extendedDevice.OemBrandName = DeviceControllerExtensions.GetStringProperty(deviceController, res);
                // Specified is true only when the response is a RequestResult that reports
                // success. A missing or failed response leaves it false.
                extendedDevice.OemBrandNameSpecified = res != null && res.IsSuccess();

                // Print speed, description, subnet mask and equipment id are skipped under the
                // discovery-and-monitoring feature set. All of them share one try block, so an
                // exception in one read skips the reads after it and keeps those already set.
                if (_devicetype != FeatureSet.JalrovikDiscoveryAndMonitoring)
                {
                    extendedDevice.PrintSpeed = DeviceControllerExtensions.GetIntegerProperty(deviceController, DevicePrintSpeedPropertyId);

                    // GetIntegerProperty yields a nullable value, and only a present value marks
                    // print speed as specified.
                    if (extendedDevice.PrintSpeed.HasValue)
                    {
                        extendedDevice.PrintSpeedSpecified = true;
                    }

                    extendedDevice.DescriptionSpecified = deviceController.TryGetStringProperty(
                        DeviceDescriptionPropertyId, out string description, _logger);
                    extendedDevice.Description = description;

                    extendedDevice.SubnetMaskSpecified = deviceController.TryGetStringProperty(
                        NetSubnetMaskPropertyId, out string subnetMask, _logger);
                    extendedDevice.SubnetMask = subnetMask;

                    extendedDevice.EquipmentIdSpecified = deviceController.TryGetStringProperty(
                        DeviceEquipmentIdPropertyId, out string equipmentId, _logger);
                    extendedDevice.EquipmentId = equipmentId;
                }
            }
            catch (Exception exception)
            {
                _logger.LogDebug($"FetchInitialDeviceData(). Device IP: {extendedDevice.IpAddress} - " +
                             $"Exception occurred during fetching additional information:\r\n" +
                             $"                        OemBrandName, PrintSpeed, Description, SubnetMask, EquipmentId \r\n" +
                             $"                        - Exception Message: {exception.Message}");
            }
        }

        /// <summary>
        /// Fetches device capabilities.
        /// </summary>
        /// <param name="extendedDevice">Device to fetch information about.</param>
        /// <param name="deviceController">Device controller.</param>
        private void FetchDeviceCapabilities(ref DeviceModelExtended extendedDevice,
            IDeviceController deviceController)
        {
            try
            {
                // Every capability flag sits in one try block. An exception stops at that point,
                // so later flags keep their defaults and their Specified flags stay false.
                extendedDevice.IsDualContainerSupported = DeviceControllerExtensions.IsDualContainerSupported(deviceController);
                extendedDevice.IsDualContainerSpecified = true;

                var modelHandler = ModelHandler.getModelHandler();
                // Writability of location and asset number comes from ModelHandler's per-model
                // attributes keyed by BaseModelName. Only the exact string "rw" counts as
                // writable, and null or any other value means read-only.
                var sLocation = modelHandler.getLogicAttribute(
                    DeviceLocationPropertyId, extendedDevice.BaseModelName);

                extendedDevice.IsLocationWritable = sLocation != null && sLocation.Equals("rw");
                extendedDevice.IsLocWritableSpecified = true;

                var assetNum = modelHandler.getLogicAttribute(
                    DeviceAssetNumberPropertyId, extendedDevice.BaseModelName);

                extendedDevice.IsAssetNumberWritable = assetNum != null && assetNum.Equals("rw");
                extendedDevice.IsAssetNumWriteSpecified = true;

                extendedDevice.IsHddSsdSupported = DeviceControllerExtensions.IsHddSsdSupported(deviceController);
                extendedDevice.IsHddSsdSupportedSpecified = true;

                extendedDevice.IsOptionalHddInstalled = DeviceControllerExtensions.IsOptionalHddInstalled(deviceController);
                extendedDevice.IsOptHddInstalledSpecified = true;

                extendedDevice.IsScanExtensionActivated = DeviceControllerExtensions.IsScanExtensionActivated(deviceController);
                extendedDevice.IsScanExtActivatedSpecified = true;

                // Fax, searchable PDF and Wi-Fi flags are read only outside
                // discovery-and-monitoring. In that mode IsFaxSupported keeps its default, which
                // does not matter there because the quota step does not run.
                if (_devicetype != FeatureSet.JalrovikDiscoveryAndMonitoring)
                {
                    extendedDevice.IsFaxSupported = DeviceControllerExtensions.IsFaxSupported(deviceController);
                    extendedDevice.IsFaxSupportedSpecified = true;

                    extendedDevice.IsPdfSearchable = DeviceControllerExtensions.IsPdfSearchable(deviceController);
                    extendedDevice.IsPdfSearchableSpecified = true;

                    extendedDevice.IsWifiConnected = DeviceControllerExtensions.IsWifiConnected(deviceController);
                    extendedDevice.IsWifiConnectedSpecified = true;
                }
            }
            catch (Exception exception)
            {
                _logger.LogDebug($"FetchDeviceCapabilities(). Device IP: {extendedDevice.IpAddress} - " +
                             $"Exception occurred during fetching additional information:\r\n" +
                             $"                        IsLocationWritable, IsAssetNumberWritable, IsHddSsdSupported, IsScanExtensionActivated, IsFaxSupported, IsPdfSearchable, IsWifiConnected\r\n" +
                             $"                        - Exception Message: {exception.Message}");
            }
        }

        /// <summary>
        /// Fetches authentication mode.
        /// </summary>
        /// <param name="extendedDevice">Device to fetch information about.</param>
        /// <param name="deviceController">Device controller.</param>
        private void FetchAuthenticationMode(ref DeviceModelExtended extendedDevice,
            IDeviceController deviceController)
        {
            // An error or a non-RequestResult response gives AuthenticateMode.None, and
            // AuthModeSpecified is set in every case. An exception from GetProperty is not caught
            // here and propagates out of DiscoverDevice.
            RequestResult res = deviceController.GetProperty(NetAuthUserNamePropertyId) as RequestResult;

            if (res == null || res.isError())
            {
                extendedDevice.AuthenticationMode = AuthenticateMode.None;
            }
            else
            {
                extendedDevice.AuthenticationMode = AdaptorParamsFactory.ParseAuthenticateMode(res.StringValue);
            }

            extendedDevice.AuthModeSpecified = true;
        }

        /// <summary>
        /// Fetches document box max quota.
        /// </summary>
        /// <param name="extendedDevice">Device to fetch information about.</param>
        /// <param name="ipAddress">Device IP address.</param>
        /// <param name="deviceController">Device controller.</param>
        private void FetchDocumentBoxMaxQuota(ref DeviceModelExtended extendedDevice,
            IPAddress ipAddress,
            IDeviceController deviceController)
        {
            // The optional HDD state is read as a raw string. The quota query needs that string to
            // contain "Yes" (case-sensitive) and at least one of the HDD, optional HDD or fax
            // flags to be true.
            var isOptHdd = DeviceControllerExtensions.GetStringProperty(deviceController, DeviceOptionalHddStatePropertyId);

            bool isHddSsdSupported = extendedDevice.IsHddSsdSupported;
            bool isOptionalHdd = extendedDevice.IsOptionalHddInstalled;
            bool isFaxSupported = extendedDevice.IsFaxSupported;

            if (!string.IsNullOrEmpty(isOptHdd) && isOptHdd.Contains("Yes") && (isHddSsdSupported || isOptionalHdd || isFaxSupported))
            {
                try
                {
                    // Both parameter objects come from ConnParams, which DiscoverDevice assigns
                    // before calling this method.
                    var deviceAdaptorParams = new DeviceAdaptorParams(extendedDevice.ConnParams);
                    var adaptorSoapParams = AdaptorParamsFactory.CreateAdaptorParams(extendedDevice.ConnParams, ipAddress);
                    // Keeps the last 7 characters of the system firmware version, or the whole
                    // value when it is shorter or missing.
                    var firmwareVersion = deviceAdaptorParams.SystemFirmwareVersion;
                    // For example, a 10-character version "ABC1234567" becomes "1234567", while a
                    // 7-character or shorter value, or null, passes through unchanged.
                    adaptorSoapParams.AdaptorSoapParams.VersionSystem = firmwareVersion?.Length > 7 ? firmwareVersion.Substring(
                            firmwareVersion.Length - 7) : firmwareVersion;
                    // The document box controller is chosen by base model name, logs in with the
                    // adaptor login credentials, is pointed at the device and asked for the
                    // maximum quota of box "0". Any failure leaves DocumentBoxMaxQuota unset and
                    // only logs.
                    var dbController = VELRITIX.AccessDevice.DocumentBoxController.DocumentBoxController.GetController(extendedDevice.BaseModelName, adaptorSoapParams);
                    dbController.login(deviceAdaptorParams.LoginUserName, deviceAdaptorParams.LoginPassword, false);
                    dbController.setServer(extendedDevice.BaseModelName, extendedDevice.IpAddress);
                    extendedDevice.DocumentBoxMaxQuota = dbController.getUserBoxMaxQuotaSize("0");
                }
                catch (Exception exception)
                {
                    _logger.LogDebug($"FetchDocumentBoxMaxQuota(). Device IP: {ipAddress} - " +
                                 $"Exception occurred during fetching additional information:\r\n" +
                                 $"                        device.DocumentBoxMaxQuota\r\n" +
                                 $"                        - Exception Message: {exception.Message}");
                }
            }
        }

        /// <summary>
        /// Fetches KSLP information.
        /// </summary>
        /// <param name="extendedDevice">Device to fetch information about.</param>
        /// <param name="ipAddress">Device IP address.</param>
        /// <param name="deviceController">Device controller.</param>
        private void FetchKslpInfo(ref DeviceModelExtended extendedDevice,
            IPAddress ipAddress,
            IDeviceController deviceController)
        {
            try
            {
                // The brand is compared case-insensitively against "jalrovik". Other brands get
                // both app flags false and no login.
                if (extendedDevice.BrandName.ToLowerInvariant() != "jalrovik")
                {
                    extendedDevice.IsOfSupported = false;
                    extendedDevice.IsHyPasSupported = false;
                }
                else
                {
                    // Both application checks run before the login decision, and an exception in
                    // either skips the rest through the catch below.
                    extendedDevice.IsOfSupported = IsOfAppPresent(deviceController);

                    extendedDevice.IsHyPasSupported = IsHyPasApplicationSupported(deviceController);

                    // If the OF & HyPAS services are not supported - then there is no need to perform further login attempts.
                    if (extendedDevice.IsOfSupported || extendedDevice.IsHyPasSupported)
                    {
                        var controller = LoginController.GetLoginController(
                            AdaptorParamsFactory.CreateAdaptorParams(extendedDevice.ConnParams, ipAddress),
                            extendedDevice.BaseModelName,
                            string.Empty);

                        var loginResult = controller.Login(false);

                        // IsAthenticated is true only for a Success result code. When neither
                        // application is present, it keeps its default.
                        extendedDevice.IsAthenticated = loginResult.ResultCode == LoginResult.LoginResultCodeType.Success;
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.LogDebug($"FetchKslpInfo(). Device IP: {ipAddress} - " +
                             $"Exception occurred during fetching additional information:\r\n" +
                             $"                        IsOfSupported, IsHyPasSupported, IsAthenticated\r\n" +
                             $"                        - Exception Message: {exception.Message}");
            }
        }

        /// <summary>
        /// Gets HyPAS application support state.
        /// </summary>
        /// <param name="deviceController">Device controller.</param>
        /// <returns><b>true</b> if HyPAS support is available - otherwise <b>false</b>.</returns>
        private bool IsHyPasApplicationSupported(IDeviceController deviceController)
        {
            int features;
            // HyPAS counts as supported only when the first element of the applications vector can
            // be read as an integer greater than zero. A failed read gives false.
            var result = deviceController.GetIntegerFromVector(DeviceApplicationsPropertyId, 0, out features);

            return result && features > 0;
        }

        /// <summary>
        /// Gets OF application support state.
        /// </summary>
        /// <param name="deviceController">Device controller.</param>
        /// <returns><b>true</b> if OF support is available - otherwise <b>false</b>.</returns>
        private bool IsOfAppPresent(IDeviceController deviceController)
        {
            // OF counts as present when the features vector is non-null and non-empty, and its
            // contents are not inspected. A response that is not a RequestResult throws on the
            // cast, and FetchKslpInfo catches that.
            var result = (RequestResult)deviceController.GetProperty(DeviceFeaturesPropertyId);
            return result != null &&
                   !result.isError() &&
                   result.VectorValue != null &&
                   result.VectorValue.Count > 0;
        }

        /// <summary>
        /// Check snmp responce.
        /// </summary>
        /// <remarks>
        /// This method works only with SNMP connection
        /// (SNMP v1v2 or SNMP v1v2v3 connection with SNMP v1v2 enabled).
        /// </remarks>
        /// <param name="ipAddress">Device IP address.</param>
        /// <param name="connectionParams">Device connection parameters.</param>
        /// <returns>True if device responced; otherwise False.</returns>
        public bool CheckSnmpResponce(IPAddress ipAddress, DeviceConnectionParams connectionParams)
        {
            try
            {
                // The probe is a single SNMP GET of the prtGeneralReset OID taken from the Mib,
                // sent through a target built from the connection params and IP address.
                var adaptorParams = AdaptorParamsFactory.BuildSnmpHashtable(connectionParams, ipAddress);
                var factory = AdaptorFactory.Instance;
                var adaptor = (SnmpAdaptor)factory.GetAdaptor("Snmp");
                var target = (SnmpTarget)factory.GetTarget("Snmp", adaptorParams);
                var result = adaptor.SendGet(target, _poidGetState);

                // The device counts as responding only when a result arrives with
                // OperationStatus.Success. A null result or any other status gives false.
                var isWorking = !(result is null || result.OpStatus != OperationStatus.Success);
                _logger.LogDebug($"CheckSnmpResponce(): ipAddress[{ipAddress}]: Finished, result: {isWorking}");

                return isWorking;
            }
            catch (Exception x)
            {
                // Every exception, including a failed cast of the adaptor or target, is logged and
                // turned into false, so callers never see an exception from this probe.
                _logger.LogError(x, $"CheckSnmpResponce: Exception for {ipAddress}");

                return false;
            }
        }

        /// <summary>
        /// Polls one string property with a fixed delay and returns the first non-empty, non-error
        /// value, or null when every attempt misses. A count of zero or less is treated as one
        /// attempt. The thread also sleeps after the final miss, so 2 attempts with 100 ms block
        /// for at least 200 ms before returning null.
        /// </summary>
        private string GetStringPropertyWithRetry(
            IDeviceController deviceController,
            int propertyId,
            Hashtable hash,
            int attempts,
            int delayInMilliseconds)
        {
            if (attempts <= 0)
            {
                attempts = 1;
            }

            for (int attemptIndex = 0; attemptIndex < attempts; attemptIndex++)
            {
                // A response that is not a RequestResult, an error, or an empty string all count
                // as a miss and lead to another attempt.
                if (deviceController.GetProperty(propertyId, hash) is RequestResult res &&
                    !res.isError() &&
                    !string.IsNullOrEmpty(res.StringValue))
                {
                    return res.StringValue;
                }

                Thread.Sleep(delayInMilliseconds);
            }

            return null;
        }

        /// <summary>
        /// Fetch information about device registration
        /// </summary>
        /// <param name="extendedDevice">Extended device information</param>
        /// <param name="deviceController">Controller to call KM Device</param>
        private void FetchDORDALIXRegistration(
            ref DeviceModelExtended extendedDevice,
            IDeviceController deviceController)
        {
            _logger.LogDebug("FetchDORDALIXRegistration(). Device IP: " + extendedDevice.IpAddress +
                             " - Start get Registration Status.");
            // Starts from the stored connection params and overrides them with the identity
            // gathered during InitializeDevice. This needs ConnParams to be assigned first.
            DeviceAdaptorParams deviceParams = new DeviceAdaptorParams(extendedDevice.ConnParams)
            {
                BaseModelName = extendedDevice.BaseModelName,
                BrandName = extendedDevice.BrandName,
                IpAddress = extendedDevice.IpAddress,
                ModelName = extendedDevice.ModelName,
                SerialNumber = extendedDevice.SerialNumber,
                IsLocalDeviceAgent = extendedDevice.IsConnectedViaLocalDeviceAgent
            };
            // Registration is checked only for JALROVIK brands and not over USB controllers. Other
            // devices keep RegistrationStatus unset and unspecified.
            if (deviceParams.BrandName != null && AdaptorParamsFactory.IsJalrovikVendor(deviceParams.BrandName) && !(deviceController is UsbDeviceController))
            {
                // Ends as true when the controller reports Enabled, false for any other status,
                // and null when obtaining the controller or its status throws.
                bool? isRegistered = false;
                IDeviceRegistrationController controller = null;
                try
                {
                    var deviceToCheck = new RegistrationDevice
                    {
                        AdaptorParams = deviceParams,
                        Id = extendedDevice.DeviceId,
                        WsdlCredentials = new RegistrationCredentials
                        {
                            UserName = "RSAdmin", Password = "<password>",
                        },
                    };
                    // The registration controller is built from the device id and the adaptor
                    // params above. Its Status decides the result.
                    controller = DeviceRegistrationController.GetController(deviceToCheck);

                    isRegistered = controller.Status == RegistrationStatus.Enabled;
                }
                catch (DeviceRegistrationException exception)
                {
                    _logger.LogError(
                        "FetchDORDALIXRegistration(). Device IP: " + extendedDevice.IpAddress +
                        " - DeviceRegistrationException: " + exception);
                    isRegistered = null;
                }
                catch (Exception exception)
                {
                    _logger.LogError(
                        "FetchDORDALIXRegistration(). Device IP: " + extendedDevice.IpAddress +
                        " - Exception: " + exception);
                    isRegistered = null;
                }
                finally
                {
                    // Logout runs only when a controller was obtained, and a logout failure is
                    // only logged so that it cannot hide the status.
                    if (controller != null)
                    {
                        try
                        {
                            controller.Logout();
                        }
                        catch (Exception exception)
                        {
                            _logger.LogError("IsDeviceRegistered occured error during logout: " + exception);
                        }
                    }

                    // Written in finally, so every checked device gets RegistrationStatusSpecified
                    // true even when the check failed and the status is null.
                    extendedDevice.RegistrationStatus = isRegistered;
                    extendedDevice.RegistrationStatusSpecified = true;
                }
            }

            // The server URL is read only when registration is confirmed true. A false or null
            // status, or an unchecked device, leaves ServerUrl unset.
            if (extendedDevice?.RegistrationStatus == true)
            {
                try
                {
                    // A failed read leaves ServerUrlSpecified false through TryGetStringProperty's
                    // return, and an exception is logged without aborting discovery.
                    extendedDevice.ServerUrlSpecified = deviceController.TryGetStringProperty(
                        DordalixServerUrlPropertyId, out string serverUrl, _logger);
                    extendedDevice.ServerUrl = serverUrl;
                }
                catch (Exception exception)
                {
                    _logger.LogError(
                        $"FetchDORDALIXRegistration(). Device IP: {extendedDevice.IpAddress}" +
                        $" - Exception getting server URL. ex: {exception}");
                }
            }

            // Logs the final state, including a null status or URL for devices that were skipped
            // or whose checks failed.
            _logger.LogDebug(
                $"FetchDORDALIXRegistration(). Device IP: {extendedDevice.IpAddress}" +
                $" - Finished - Registration Status: {extendedDevice.RegistrationStatus} - " +
                $"Server Url: {extendedDevice.ServerUrl}");
        }
        #endregion
    }
}
