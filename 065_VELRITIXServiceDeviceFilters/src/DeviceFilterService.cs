/*
 * Decides whether devices may run an operation and which features they support. Each single-device
 * validator reads the device's filter record from IDeviceDataAccess and first runs the shared
 * BaseFilter checks: blank id, missing record, deleted device and USB attachment. Only a device
 * that passes them gets a controller, resolved from its model name, and is tested for one
 * capability. The validator returns null on success or an error OperationExecutionResult. The
 * feature reports load full filter records and pass each device through GetDeviceSupportedFitures.
 * It caches model-level probe results in a dictionary keyed by the lower-cased model name and ORs
 * them into a result object.
 */
using VELRITIX.AccessDevice.AddressBookIndividualController;
using VELRITIX.AccessDevice.AccountController;
using VELRITIX.AccessDevice.CertificateController.ModelHandling;
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.RemoteServicesSettingsController;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.Services;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AddressBookModelHandler = VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling.ModelHandler;
using ModelHandler = VELRITIX.AccessDevice.CertificateController.ModelHandling.ModelHandler;

namespace VELRITIX.Service.Device.Filters
{
    /// <summary>
    /// The only fields are lazy handles taken from the IoC container. The per-model cache is a
    /// local in each report method, so nothing about devices is kept between calls.
    /// </summary>
    public class DeviceFilterService : Abstract.IDeviceFilterService
    {
        /// <summary>
        /// The container lookup happens the first time Log is read, not when the service is
        /// constructed.
        /// </summary>
        private readonly Lazy<ILogger<DeviceFilterService>> _log = IoC.Instance().GetLazy<ILogger<DeviceFilterService>>();
        private ILogger<DeviceFilterService> Log => _log.Value;

        /// <summary>
        /// This is the single source of device filter records, stored properties and capabilities
        /// for every method below.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> _lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        protected IDeviceDataAccess _deviceDataAccess => _lazyDeviceDataAccess.Value;

        /// <summary>
        /// Its FeatureSet decides whether GetDeviceSupportedFitures probes the full feature list or
        /// only the small SDK subset.
        /// </summary>
        private readonly Lazy<IFeatureStateProvider> _lazyFeatureManager = IoC.Instance().GetLazy<IFeatureStateProvider>();
        protected IFeatureStateProvider _featureManager => _lazyFeatureManager.Value;

        /// <summary>
        /// Dependencies come from the container through the lazy fields, so the constructor has
        /// nothing to set.
        /// </summary>
        public DeviceFilterService()
        {
        }

        /// <summary>
        /// Returns null when the devices may be used, or otherwise an error message. Deleted, USB
        /// and non-Jalrovik rules apply only when isOperation is true.
        /// </summary>
        public string FilterDevices(IEnumerable<string> deviceIds, bool isOperation = false, bool allowNotJalrovik = false, bool allowUSBDevices = false)
        {
            // All ids are looked up in one call. BaseFilter detects unknown ids by comparing the
            // number of records returned with the number of ids passed.
            List<DeviceFilterInfo> devicesInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceIds);
            return BaseFilter(deviceIds, devicesInfo, isOperation, allowNotJalrovik, allowUSBDevices);
        }

        /// <summary>
        /// The common single-device checks run first. Only a device that passes them is asked,
        /// through its model's controller, whether it reports optional functions.
        /// </summary>
        public OperationExecutionResult ValidateDevicesForOF(string deviceId, SubOperationType subOperationType)
        {
            DeviceFilterInfo deviceFilterInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceId);
            OperationExecutionResult result = BaseFilter(deviceId, deviceFilterInfo, subOperationType);
            // A null result from BaseFilter means every common check passed. Any non-null error is
            // returned unchanged without touching the device.
            if (result == null)
            {
                // deviceFilterInfo is non-null here because BaseFilter returns an error when the
                // record is missing.
                IDeviceController deviceController = DeviceController.GetController(deviceFilterInfo.GetResultModelName());
                if (!IsOptionalFunctionsSupported(deviceController))
                {
                    string messageInfo = $"Optional function is not supported by device = <{deviceFilterInfo.DeviceId}>";
                    Log.LogWarning($"ValidateDevicesForOF(). {messageInfo}");
                    // The error skips retry settings and lets the target execution chain continue.
                    // It also carries the message in AdditionalParams, keyed by the
                    // sub-operation's name.
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Error,
                        StatusInfo = OperationStatusInfo.NotJalrovik,
                        OperationOutputResult = new OperationDetailedJSONResult()
                        {
                            AdditionalParams = new Dictionary<string, string>
                            {
                                { subOperationType.ToString(), messageInfo }
                            }
                        },
                        IgnoreRetrySettings = true,
                        ContinueTargetExecutionChain = true
                    };
                }
                // result is null at this point, which the caller reads as "device may proceed".
                return result;
            }

            return result;
        }

        /// <summary>
        /// Same pattern as the optional-function check. Here the capability is judged only from the
        /// device generation derived from its model name.
        /// </summary>
        public OperationExecutionResult ValidateDevicesForFU(string deviceId, SubOperationType subOperationType)
        {
            DeviceFilterInfo deviceFilterInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceId);
            OperationExecutionResult result = BaseFilter(deviceId, deviceFilterInfo, subOperationType);
            if (result == null)
            {
                string modelName = deviceFilterInfo.GetResultModelName();
                // The controller is resolved for the model and asked to map that model name to a
                // DeviceGeneration.
                DeviceGeneration deviceGeneration = DeviceController.GetController(modelName).GetDeviceGeneration(modelName, Log);
                // Only the KX and None generations are rejected. Every other generation passes.
                if (!IsFUSupported(deviceGeneration))
                {
                    string messageInfo = $"FU is not supported by device = <{deviceFilterInfo.DeviceId}>";
                    Log.LogWarning($"FilterDevicesForFU(). {messageInfo}");
                    // Unlike the optional-function error, this result carries no output message.
                    // It only sets the status, skips retries and continues the chain.
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Error,
                        StatusInfo = OperationStatusInfo.NotJalrovik,
                        IgnoreRetrySettings = true,
                        ContinueTargetExecutionChain = true
                    };
                }
                return result;
            }

            return result;
        }

        /// <summary>
        /// Device settings are allowed when the generation has any bit in common with the mask used
        /// by IsDSSupported.
        /// </summary>
        public OperationExecutionResult ValidateDevicesForDS(string deviceId, SubOperationType subOperationType)
        {
            DeviceFilterInfo deviceFilterInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceId);
            OperationExecutionResult result = BaseFilter(deviceId, deviceFilterInfo, subOperationType);
            if (result == null)
            {
                string modelName = deviceFilterInfo.GetResultModelName();
                DeviceGeneration deviceGeneration = DeviceController.GetController(modelName).GetDeviceGeneration(modelName, Log);
                if (!IsDSSupported(deviceGeneration))
                {
                    Log.LogWarning("ValidateDevicesForDS id=<{0}>, Device isn't support device settings",
                        LogProtector.Hash(deviceId));
                    // This result sets IgnoreRetrySettings but leaves ContinueTargetExecutionChain
                    // at its default.
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Error,
                        StatusInfo = OperationStatusInfo.NotJalrovik,
                        IgnoreRetrySettings = true
                    };
                }
                return result;
            }

            return result;
        }

        /// <summary>
        /// Restart is judged from the SDK property, the device-reported request version and the
        /// generation, as computed by the private IsRestartDeviceSupported overload.
        /// </summary>
        public OperationExecutionResult ValidateDevicesForRestart(string deviceId, DeviceAdaptorParams deviceAdaptorParams, SubOperationType subOperationType)
        {
            DeviceFilterInfo deviceFilterInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceId);
            OperationExecutionResult result = BaseFilter(deviceId, deviceFilterInfo, subOperationType);
            if (result == null)
            {
                string modelName = deviceFilterInfo.GetResultModelName();
                IDeviceController deviceController = DeviceController.GetController(modelName);
                DeviceGeneration deviceGeneration = deviceController.GetDeviceGeneration(modelName, Log);
                // isAvoidSDK is left false here, so a device whose SDK property does not read ON
                // fails before any version check.
                if (!IsRestartDeviceSupported(deviceController, deviceAdaptorParams, deviceGeneration))
                {
                    Log.LogWarning("ValidateDevicesForDS id=<{0}>, Device isn't support device settings",
                        LogProtector.Hash(deviceId));
                    return TaskResultHelper.GetErrorResult(subOperationType,
                        OperationStatusInfo.NotJalrovik,
                        "Extraction properties from device was failed. Device isn't support device settings");
                }
                return result;
            }

            return result;
        }

        /// <summary>
        /// The certificate check depends only on the model name and the certificate model table. No
        /// property is read from the device itself.
        /// </summary>
        public OperationExecutionResult ValidateDevicesForCertificates(string deviceId, SubOperationType subOperationType)
        {
            DeviceFilterInfo deviceFilterInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceId);
            OperationExecutionResult result = BaseFilter(deviceId, deviceFilterInfo, subOperationType);
            if (result == null)
            {
                string modelName = deviceFilterInfo.GetResultModelName();
                // An unknown model, or one whose model entry lacks SupportsBRAVALIA, fails the
                // check.
                if (!IsCertificatesSupported(modelName))
                {
                    Log.LogWarning("ValidateDevicesForCertificates id=<{0}>, Device isn't support certificates",
                        LogProtector.Hash(deviceId));
                    return TaskResultHelper.GetErrorResult(subOperationType,
                        OperationStatusInfo.NotJalrovik,
                        "Device doesn't support certificates");
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Builds one independent feature report per device. The devices are processed in parallel.
        /// </summary>
        public List<DeviceSupportedFunctionality> GetDeviceSupportedFunctionality(IEnumerable<string> deviceIds)
        {
            List<FullDeviceFilterInfo> devicesInfo = _deviceDataAccess.GetFullDeviceFilterInfo(deviceIds);
            // The model cache is shared across parallel iterations, hence the concurrent
            // dictionary. Two devices of the same model processed at once may both probe, and the
            // later write is stored.
            var memoryDeviceSupportedFunctionality = new ConcurrentDictionary<string, DeviceSupportedFunctionality>();
            // ConcurrentBag does not keep insertion order, so the returned list is not guaranteed
            // to follow the order of deviceIds.
            var result = new ConcurrentBag<DeviceSupportedFunctionality>();
            Parallel.ForEach(devicesInfo, deviceInfo =>
            {
                var deviceSupportedFunctionality = new DeviceSupportedFunctionality();
                // Each device starts from an empty report. The ORs inside therefore only combine
                // the cached model values with this device's own probes.
                GetDeviceSupportedFitures(deviceInfo, deviceSupportedFunctionality, memoryDeviceSupportedFunctionality);
                result.Add(deviceSupportedFunctionality);
            });

            return result.ToList();
        }

        /// <summary>
        /// Builds a single report for a batch. The counts describe the whole batch, and each
        /// feature flag is true when at least one device supports it.
        /// </summary>
        public MultipleDevicesSupportedFunctionality GetFunctionalitySupportedByAtLeastOneDevice(IEnumerable<string> deviceIds)
        {
            var memoryDeviceSupportedFunctionality = new ConcurrentDictionary<string, DeviceSupportedFunctionality>();
            List<FullDeviceFilterInfo> devicesInfo = _deviceDataAccess.GetFullDeviceFilterInfo(deviceIds);
            var result = new MultipleDevicesSupportedFunctionality()
            {
                DevicesCount = devicesInfo.Count,
                UsbDevicesCount = devicesInfo.Count(model => model.FilterInfo.IsConnectedViaLocalDeviceAgent)
            };

            // All devices write into one shared result, so each flag means "supported by at least
            // one device". USB-attached and non-Jalrovik devices leave their feature flags
            // untouched.
            foreach (FullDeviceFilterInfo deviceInfo in devicesInfo)
            {
                // Because the shared result already holds earlier devices' flags, a cache entry
                // built here for a new model can include them too. The merge ORs them back, so the
                // aggregate is unchanged.
                GetDeviceSupportedFitures(deviceInfo, result, memoryDeviceSupportedFunctionality);
            }
            // Each call overwrites DeviceId with the current device's id. Clearing it keeps the
            // aggregate from carrying the id of whichever device came last. DeviceGeneration is
            // not cleared and holds the last processed device's value.
            result.DeviceId = null;

            return result;
        }

        /// <summary>
        /// Maps each found device id to whether device settings are supported. Ids with no record
        /// simply do not appear in the dictionary.
        /// </summary>
        public Dictionary<string, bool> GetSupportedDeviceSettings(IEnumerable<string> deviceIds, IDeviceController deviceController = null)
        {
            List<DeviceFilterInfo> devicesInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceIds);
            var result = new Dictionary<string, bool>();
            foreach (DeviceFilterInfo deviceInfo in devicesInfo)
            {
                // Offline devices are reported as supported without asking the device, because it
                // cannot be queried. Non-Jalrovik devices are reported as unsupported.
                if (deviceInfo.Status == DeviceStatus.Offline)
                {
                    Log.LogWarning("GetSupportedDeviceSettings deviceId={0} device is offline", LogProtector.Hash(deviceInfo.DeviceId));
                    // Dictionary.Add throws if the same device id comes back twice from data
                    // access.
                    result.Add(deviceInfo.DeviceId, true);
                    continue;
                }
                if (!deviceInfo.IsJalrovik())
                {
                    Log.LogWarning("GetSupportedDeviceSettings deviceId={0} device is not Jalrovik", LogProtector.Hash(deviceInfo.DeviceId));
                    result.Add(deviceInfo.DeviceId, false);
                    continue;
                }

                string modelName = deviceInfo.GetResultModelName();
                // A passed controller, or the one resolved for the first Jalrovik online device, is
                // reused for every later device in the loop.
                if (deviceController == null)
                {
                    deviceController = DeviceController.GetController(modelName);
                }
                // The controller may belong to an earlier device's model, but the generation is
                // always computed from the current device's model name.
                DeviceGeneration deviceGeneration = deviceController.GetDeviceGeneration(modelName, Log);
                bool isDeviceSettingsSupported = IsDSSupported(deviceGeneration);
                result.Add(deviceInfo.DeviceId, isDeviceSettingsSupported);
            }
            return result;
        }

        /// <summary>
        /// Support means the property read returned a RequestResult with error code 0 and a
        /// non-empty vector. A null or non-vector reply counts as unsupported.
        /// </summary>
        public bool IsPanelNoteSupported(IDeviceController deviceController)
        {
            RequestResult requestResult = (RequestResult)deviceController.GetProperty(2127752);
            return requestResult != null
                   && requestResult.getError() == 0
                   && requestResult.VectorValue != null
                   && requestResult.VectorValue.Count > 0;
        }

        /// <summary>
        /// Four flags are probed live on the device's controller. The HDD/SSD, fax and SD card
        /// flags come from the stored device properties.
        /// </summary>
        public SupportedUserAuthenticationSettings GetSupportedAuthenticationSettings(string deviceId)
        {
            // The controller is chosen from the model name of the first filter record returned for
            // this single id.
            string modelName = _deviceDataAccess.GetDeviceFilterInfo(new[] { deviceId }).FirstOrDefault().GetResultModelName();
            IDeviceController deviceController = DeviceController.GetController(modelName);
            DeviceProperties deviceProperties = _deviceDataAccess.GetDeviceProperties(deviceId);
            var result = new SupportedUserAuthenticationSettings
            {
                IsPasswordPolicySupported = IsSupported(deviceController, 2127252),
                IsAccountLockoutSupported = IsSupported(deviceController, 2127352),
                IsRejectCommonPasswordsSupported = IsSupported(deviceController, 2157523),
                IsNoMoreTwoIdenticalCharatersSupported = IsSupported(deviceController, 2127255),
                IsHddSsdSupported = deviceProperties.Capability.IsSupportHddSsd.HasValue && deviceProperties.Capability.IsSupportHddSsd.Value,
                IsFaxInstalled = deviceProperties.Capability.IsSupportFax.HasValue && deviceProperties.Capability.IsSupportFax.Value,
                IsSDCardInstalled = (deviceProperties.Memory.SdCardCapacity.HasValue && deviceProperties.Memory.SdCardCapacity.Value > 0)
            };
            return result;
        }

        /// <summary>
        /// Derives the generation from the adaptor parameters' model name and requires the SDK
        /// property to read ON before the version checks.
        /// </summary>
        public bool IsRestartDeviceSupported(IDeviceController deviceController, DeviceAdaptorParams deviceAdaptorParams)
        {
            string modelName = deviceAdaptorParams.GetModelName();
            DeviceGeneration deviceGeneration = deviceController.GetDeviceGeneration(modelName, Log);
            bool isResponseReboot = IsRestartDeviceSupported(deviceController, deviceAdaptorParams, deviceGeneration);
            return isResponseReboot;
        }

        /// <summary>
        /// Passes isAvoidSDK as true, so the SDK property is not consulted and only the version and
        /// generation rules decide.
        /// </summary>
        public bool IsRestartDeviceSupportedForDS(IDeviceController deviceController, DeviceAdaptorParams deviceAdaptorParams)
        {
            string modelName = deviceAdaptorParams.GetModelName();
            DeviceGeneration deviceGeneration = deviceController.GetDeviceGeneration(modelName, Log);
            return IsRestartDeviceSupported(deviceController, deviceAdaptorParams, deviceGeneration, true);
        }

        public bool IsDocumentBoxSupported(string deviceId, IDeviceController deviceController)
        {
            // The device string property must contain "Yes", an ordinal and case-sensitive match.
            // Only then are stored capabilities loaded, so a device without it costs no
            // data-access call.
            string isSupportDocBoxStorageRequest = deviceController.GetStringProperty(2104324);
            bool isDocumentBoxSupported = !string.IsNullOrEmpty(isSupportDocBoxStorageRequest) && isSupportDocBoxStorageRequest.Contains("Yes");
            if (!isDocumentBoxSupported)
            {
                return false;
            }
            DeviceCapability deviceCapabilities = _deviceDataAccess.GetDeviceCapabilities(deviceId);
            // The flag passed here is always true because the false case returned above.
            return IsDocumentBoxSupported(deviceCapabilities, isDocumentBoxSupported);
        }
        
        /// <summary>
        /// Document box needs the incoming flag plus at least one of: HDD/SSD support, an installed
        /// optional HDD, or fax. For example, flag true, HDD null, optional HDD false and fax true
        /// gives true.
        /// </summary>
        public bool IsDocumentBoxSupported(DeviceCapability deviceCapabilities, bool isDocumentBoxSupported)
        {
            bool isSupportHddSsd = deviceCapabilities.IsSupportHddSsd.HasValue && deviceCapabilities.IsSupportHddSsd.Value;
            bool isOptionalHddInstalled = deviceCapabilities.IsOptionalHddInstalled.HasValue && deviceCapabilities.IsOptionalHddInstalled.Value;
            bool isFaxInstalled = deviceCapabilities.IsSupportFax.HasValue && deviceCapabilities.IsSupportFax.Value;
            return isDocumentBoxSupported && (isSupportHddSsd || isOptionalHddInstalled || isFaxInstalled);
        }
        
        private bool IsDSSupported(DeviceGeneration deviceGeneration)
        {
            // The mask covers the nine lowest bits. A generation value of 4 passes, while 512 or 0
            // fails because no bit overlaps.
            int supportedDevicesMask = 511;
            if (((int)deviceGeneration & supportedDevicesMask) == 0)
            {
                return false;
            }
            return true;
        }

        private bool IsRestartDeviceSupported(IDeviceController deviceController, DeviceAdaptorParams deviceAdaptorParams,
            DeviceGeneration deviceGeneration, bool isAvoidSDK = false)
        {
            // With isAvoidSDK false, a controller whose SDK property is not ON fails here. With it
            // true, this gate is skipped entirely.
            if (!IsSDKSupported(deviceController) && !isAvoidSDK)
            {
                return false;
            }

            // A new AdaptorParams wraps the incoming parameters, and the request version is set on
            // this wrapper.
            var adapterParams = new AdaptorParams(deviceAdaptorParams);
            // When the device reports a non-empty vector, its first element becomes the request
            // version for the RestartDevice feature before CheckSystemVersion compares it.
            RequestResult getJobDetailsOfDevLstResult = (RequestResult)deviceController.GetProperty(2108159);
            if (getJobDetailsOfDevLstResult.VectorValue != null && getJobDetailsOfDevLstResult.VectorValue.Count > 0)
            {
                adapterParams.AdaptorSoapParams.SetRequestVersion(SoapParams.FeatureList.RestartDevice,
                    (string)getJobDetailsOfDevLstResult.VectorValue[0]);
            }

            bool isSdkSupported = adapterParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.RestartDevice);
            // The K3 and K5 generations are accepted even when the version check fails.
            if (isSdkSupported || deviceGeneration == DeviceGeneration.K3 || deviceGeneration == DeviceGeneration.K5)
            {
                return true;
            }
            return isSdkSupported;
        }

        private bool IsSDKSupported(IDeviceController deviceController)
        {
            RequestResult getDeviceRequest = (RequestResult)deviceController.GetProperty(1059575);
            // ToUpper makes the comparison case-insensitive, so "on" and "On" both count as
            // enabled.
            return getDeviceRequest != null && getDeviceRequest.StringValue.ToUpper() == "ON";
        }

        private bool IsFUSupported(DeviceGeneration deviceGeneration)
        {
            // Only KX and None are excluded. Any new generation value is treated as supporting
            // firmware upgrade.
            if (deviceGeneration == DeviceGeneration.KX || deviceGeneration == DeviceGeneration.None)
            {
                return false;
            }
            return true;
        }

        private bool IsHyPasSupported(IDeviceController deviceController)
        {
            int supportHyPasResult;
            // Reads the integer at index 0 of the property's vector. Support requires both a
            // successful read and a value greater than zero.
            return deviceController.GetIntegerFromVector(2104378, 0, out supportHyPasResult) &&
                   supportHyPasResult > 0;
        }

        private bool IsOptionalFunctionsSupported(IDeviceController deviceController)
        {
            RequestResult getOptionalFunctionsRequest = (RequestResult)deviceController.GetProperty(2147152);
            // Support means a non-error reply whose vector has at least one entry. The vector
            // contents are not inspected.
            return getOptionalFunctionsRequest != null && !getOptionalFunctionsRequest.isError()
                && getOptionalFunctionsRequest.VectorValue != null &&
                getOptionalFunctionsRequest.VectorValue.Count > 0;
        }

        private bool IsAddressBookSupported(IDeviceController deviceController)
        {
            string isSupportAddressBookRequest = deviceController.GetStringProperty(2104323);
            // Uses the same "Yes" substring rule as the document box property, applied to a
            // different property.
            if (!string.IsNullOrEmpty(isSupportAddressBookRequest) && isSupportAddressBookRequest.Contains("Yes"))
            {
                return true;
            }
            return false;
        }

        private bool IsDepartmentalAddressBookSupported(string modelName)
        {
            // Decided entirely by the address book model handler from the model name, without
            // querying the device.
            return AddressBookModelHandler.GetModelHandler().IsDepartmentalAddressBookSupported(modelName);
        }

        private bool IsCertificatesSupported(string modelName)
        {
            // Both certificate and SCEP checks share this model table. An unknown model yields
            // null and counts as unsupported.
            CertificateManagementModel modelSupport = ModelHandler.getInstance().getModel(modelName);
            if (modelSupport == null || !modelSupport.SupportsBRAVALIA)
            {
                return false;
            }
            return true;
        }

        private bool IsScepSettingsSupported(string modelName)
        {
            CertificateManagementModel modelSupport = ModelHandler.getInstance().getModel(modelName);
            // SCEP support reads SupportsAutoCert from the same model entry used for certificates.
            if (modelSupport == null || !modelSupport.SupportsAutoCert)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Takes capabilities that have already been loaded, so GetDeviceSupportedFitures avoids
        /// the extra data-access read made by the public overload.
        /// </summary>
        private bool IsDocumentBoxSupported(DeviceCapability deviceCapabilities, IDeviceController deviceController)
        {
            string isSupportDocBoxStorageRequest = deviceController.GetStringProperty(2104324);
            bool isDocumentBoxSupported = !string.IsNullOrEmpty(isSupportDocBoxStorageRequest) && isSupportDocBoxStorageRequest.Contains("Yes");
            if (!isDocumentBoxSupported)
            {
                return false;
            }
            return IsDocumentBoxSupported(deviceCapabilities, isDocumentBoxSupported);
        }

        private bool IsDocImpexSupported(DeviceCapability deviceCapabilities, IDeviceController deviceController)
        {
            RequestResult getConfigTagWithTextFormatPropertyRequest =
                (RequestResult)deviceController.GetProperty(2157464, null);
            // Support is judged only by the property read succeeding: a non-null RequestResult
            // with no ErrorObject.
            return getConfigTagWithTextFormatPropertyRequest != null && getConfigTagWithTextFormatPropertyRequest.ErrorObject == null;
        }

        /// <inheritdoc />
        public bool IsSysImpexSupported(DeviceCapability deviceCapabilities, IDeviceController deviceController)
        {
            // Both properties are always read. Success of either one is enough to report support.
            RequestResult getConfigTagWithTextFormatPropertyRequest =
                (RequestResult)deviceController.GetProperty(2157678, null);
            RequestResult getDevParamRequest =
                (RequestResult)deviceController.GetProperty(2157448, null);
            bool isSysImpexSupported = false;
            if ((getConfigTagWithTextFormatPropertyRequest != null && getConfigTagWithTextFormatPropertyRequest.ErrorObject == null) ||
                (getDevParamRequest != null && getDevParamRequest.ErrorObject == null))
            {
                isSysImpexSupported = true;
            }
            return isSysImpexSupported;
        }
        
        /// <summary>
        /// Returns null when the batch passes, otherwise a message describing the first rule that
        /// failed. The checks run in this order: empty, duplicate, blank ids, then unknown ids, and
        /// then, for operations only, deleted, USB and non-Jalrovik devices.
        /// </summary>
        private string BaseFilter(IEnumerable<string> deviceIds, List<DeviceFilterInfo> devicesInfo, bool isOperation, bool allowNotJalrovik, bool allowUSBDevices)
        {
            // deviceIds is enumerated several times below, so a lazily built sequence is
            // re-evaluated at each check.
            if (deviceIds == null || !deviceIds.Any())
            {
                string message = "Device ids are not specified";
                Log.LogError($"BaseFilter  {message}");
                return message;
            }

            // Uses default string equality, so it is case-sensitive. For example, ["a","b","a"]
            // has 3 items and 2 distinct, so it is rejected here. Two null ids are also caught
            // here, before the blank-id check.
            if (deviceIds.Count() != deviceIds.Distinct().Count())
            {
                string message = $"There are duplicate device ids = <{string.Join(", ", deviceIds)}>";
                Log.LogError($"BaseFilter {message}");
                return message;
            }

            // Whitespace-only ids count as empty just like null or "".
            if (deviceIds.Any(string.IsNullOrWhiteSpace))
            {
                string message = $"Some device ids are empty = <{string.Join(", ", deviceIds)}>";
                Log.LogError($"BaseFilter(). {message}");
                return message;
            }

            // For example, 3 ids with 2 returned records are rejected. The message lists every
            // requested id, not just the missing ones.
            if (devicesInfo.Count() != deviceIds.Count())
            {
                string message = $"Some devices are not found = <{string.Join(", ", deviceIds)}>";
                Log.LogWarning($"BaseFilter(). {message}");
                return message;
            }

            if (isOperation)
            {
                // The deleted, USB and Jalrovik rules run only for operations. A non-operation
                // call that passes the checks above returns null regardless of device state.
                if (devicesInfo.Any(info => info.IsDeleted))
                {
                    string message = $"Device is deleted = <{string.Join(" ,", deviceIds)}>";
                    Log.LogWarning($"BaseFilter(). {message}");
                    return message;
                }
                if (!allowUSBDevices)
                {
                    // One USB-attached device is enough to reject the whole batch.
                    if (devicesInfo.Any(info => info.IsConnectedViaLocalDeviceAgent))
                    {
                        // This message is a fixed label string, returned without any device ids.
                        string message = "str_lbl_usb_alert_some";
                        Log.LogWarning($"BaseFilter(). {message}");
                        return message;
                    }
                }

                if (!allowNotJalrovik)
                {
                    // A batch is rejected only when every device is non-Jalrovik. A mix with at
                    // least one Jalrovik device passes.
                    if (devicesInfo.All(info => !info.IsJalrovik()))
                    {
                        string message = $"All devices are not Jalrovik = <{string.Join(" ,", deviceIds)}>";
                        Log.LogWarning($"BaseFilter(). {message}");
                        return message;
                    }
                }
            }

            return null;
        }

        private OperationExecutionResult BaseFilter(string deviceId, DeviceFilterInfo deviceFilterInfo, SubOperationType subOperationType)
        {
            // The single-device checks run in this order. Blank ids and missing records map to
            // IgnoredRequest, deleted devices to DeletedDevice, and USB-attached devices to
            // UsbDeviceIsNotSupported. There is no Jalrovik check here.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return TaskResultHelper.GetErrorResult(subOperationType, OperationStatusInfo.IgnoredRequest, "deviceId is null or empty");
            }

            if (deviceFilterInfo == null)
            {
                return TaskResultHelper.GetErrorResult(subOperationType, OperationStatusInfo.IgnoredRequest, $"Device with id = {deviceId} not found");
            }

            if (deviceFilterInfo.IsDeleted)
            {
                Log.LogWarning("ExecuteRequestedOperation deviceId=<{0}>, is deleted", deviceId);
                return TaskResultHelper.GetErrorResult(subOperationType, OperationStatusInfo.DeletedDevice, "Set device settings was failed. Device is deleted");
            }

            if (deviceFilterInfo.IsConnectedViaLocalDeviceAgent)
            {
                Log.LogWarning("BaseFilter deviceId=<{0}>, IsConnectedViaLocalDeviceAgent", LogProtector.Hash(deviceId));
                return TaskResultHelper.GetErrorResult(subOperationType, OperationStatusInfo.UsbDeviceIsNotSupported,
                    $"DeviceId=<{deviceId}> Is connected via local device agent");
            }
            return null;
        }

        private bool IsSimpleLoginKeySupported(IDeviceController deviceController)
        {
            RequestResult getSimpleLoginKeyProperty = (RequestResult)deviceController.GetProperty(2104381);
            // Uses the same rule as the panel note check: error code 0 and a non-empty vector.
            return getSimpleLoginKeyProperty != null && getSimpleLoginKeyProperty.getError() == 0
                   && getSimpleLoginKeyProperty.VectorValue != null && getSimpleLoginKeyProperty.VectorValue.Count > 0;
        }

        private bool IsSupported(IDeviceController deviceController, int propertyId)
        {
            // The as cast turns a reply that is not a RequestResult into null, which yields false
            // instead of an exception.
            var response = deviceController.GetProperty(propertyId) as RequestResult;
            if (response != null && response.isError() == false && response.VectorValue != null && response.VectorValue.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills result for one device. The model-level probes are computed once per lower-cased
        /// model name in the shared memory dictionary, while a few per-device probes run every
        /// time. Flags are ORed into result, so it can serve as either a fresh per-device report or
        /// a running aggregate.
        /// </summary>
        private void GetDeviceSupportedFitures(FullDeviceFilterInfo deviceInfo, DeviceSupportedFunctionality result,
            IDictionary<string, DeviceSupportedFunctionality> deviceSupportedFunctionalityMemory)
        {
            // A null record leaves result untouched. In the per-device report this still adds an
            // empty entry with no id.
            if (deviceInfo == null)
            {
                return;
            }
            // The id is set before the USB and Jalrovik checks, so skipped devices still appear in
            // the per-device list, with every feature flag false.
            result.DeviceId = deviceInfo.FilterInfo.DeviceId;

            if (deviceInfo.FilterInfo.IsConnectedViaLocalDeviceAgent)
            {
                Log.LogWarning("GetDeviceSupportedFitures deviceId={0} device IsConnectedViaLocalDeviceAgent",
                    LogProtector.Hash(deviceInfo.FilterInfo.DeviceId));
                return;
            }

            // These two features are available to every device that is not USB-attached, including
            // non-Jalrovik ones.
            result.IsTcpSendDataSupported = true;
            result.IsDeviceHomePageSupported = true;

            if (!deviceInfo.FilterInfo.IsJalrovik())
            {
                Log.LogWarning("GetDeviceSupportedFitures deviceId={0} device is not Jalrovik", LogProtector.Hash(deviceInfo.FilterInfo.DeviceId));
                return;
            }

            string modelName = deviceInfo.FilterInfo.GetResultModelName();
            // The controller and generation are resolved only when first needed. A cache hit still
            // resolves them, because DeviceGeneration is read during the merge.
            Lazy<IDeviceController> deviceController = new Lazy<IDeviceController>(() => DeviceController.GetController(modelName), false);
            Lazy<DeviceGeneration> deviceGeneration = new Lazy<DeviceGeneration>(() => deviceController.Value.GetDeviceGeneration(modelName, Log), false);
            // A null model name maps to an empty key, so all such devices share one cache entry.
            string modelNameKey = modelName?.ToLower() ?? "";

            // The feature state is read once per device. The cache-building block and the merge
            // below both use this single value.
            FeatureState featureState = _featureManager.GetFeatureState();

            // On a cache miss the model-level probes run and are stored. On a hit the stored entry
            // is merged directly.
            if (!deviceSupportedFunctionalityMemory.TryGetValue(modelNameKey, out DeviceSupportedFunctionality deviceSupportedFitures))
            {
                deviceSupportedFitures = new DeviceSupportedFunctionality();
                deviceSupportedFitures.IsHyPasSupported = result.IsHyPasSupported || IsHyPasSupported(deviceController.Value);
                deviceSupportedFitures.IsOptionalFunctionsSupported = result.IsOptionalFunctionsSupported || IsOptionalFunctionsSupported(deviceController.Value);
                deviceSupportedFitures.DeviceGeneration = deviceGeneration.Value.ToString();
                // When the feature set is SdkSupported, only HyPas, optional functions and
                // generation are filled. Every other cached flag stays at its default and is not
                // merged.
                if (featureState.FeatureSet != FeatureSet.SdkSupported)
                {
                    deviceSupportedFitures.IsAddressBookSupported = result.IsAddressBookSupported || IsAddressBookSupported(deviceController.Value);
                    deviceSupportedFitures.IsDepartmentalAddressBookSupported = result.IsDepartmentalAddressBookSupported || IsDepartmentalAddressBookSupported(modelName);
                    deviceSupportedFitures.IsCertificatesSupported = result.IsCertificatesSupported || IsCertificatesSupported(modelName);
                    deviceSupportedFitures.IsScepSettingsSupported = result.IsScepSettingsSupported || IsScepSettingsSupported(modelName);
                    deviceSupportedFitures.IsFirmwareUpgradeSupported = result.IsFirmwareUpgradeSupported || IsFUSupported(deviceGeneration.Value);
                    deviceSupportedFitures.IsDeviceSettingsSupported = result.IsDeviceSettingsSupported || IsDSSupported(deviceGeneration.Value);
                    deviceSupportedFitures.IsPanelNoteSupported = result.IsPanelNoteSupported || (IsDSSupported(deviceGeneration.Value) && IsPanelNoteSupported(deviceController.Value));
                    deviceSupportedFitures.IsSimpleLoginKeySupported = result.IsSimpleLoginKeySupported || IsSimpleLoginKeySupported(deviceController.Value);
                    deviceSupportedFitures.IsUserListSupported = result.IsUserListSupported || UserController.CheckSupportedModel(modelName);
                    deviceSupportedFitures.IsNetworkGroupSupported = result.IsNetworkGroupSupported || SnmpPACController.CheckSupportedModel(modelName);
                    deviceSupportedFitures.AreAuthenticationSettingsSupported = result.AreAuthenticationSettingsSupported || SnmpAuthenticationSettingsController.CheckSupportedModel(modelName);
                    deviceSupportedFitures.IsRemoteServicesSettingsSupported = result.IsRemoteServicesSettingsSupported || DeviceRemoteSettingsController.CheckSupportedModel(modelName);
                    // This flag comes from the agent version of the device being processed. The
                    // merge below queries it again for each device, so the cached value is not
                    // reused for later devices of the same model.
                    deviceSupportedFitures.IsDirectRegistrationSupported = result.IsDirectRegistrationSupported || DeviceAgentVersionService.GetDeviceAgentVersion(result.DeviceId) != 0;
                    deviceSupportedFitures.IsCloudAccessSupported = result.IsCloudAccessSupported || CloudAccessController.CheckSupportedModelCloudAccess(modelName);
                    deviceSupportedFitures.IsAccountsSupported = result.IsAccountsSupported || AccountController.CheckSupportedModel(modelName);
                    deviceSupportedFitures.IsMediaGroupSupported = result.IsMediaGroupSupported || MediaCatalogController.CheckSupportedModelMediaProfile(modelName);
                    deviceSupportedFitures.IsSizeListSupported = result.IsSizeListSupported || MediaCatalogController.CheckSupportedModelSizeProfile(modelName);
                    // This line overwrites the departmental address book flag set a few lines
                    // above. The final value comes from the individual address book model group and from
                    // what result already held.
                    deviceSupportedFitures.IsDepartmentalAddressBookSupported = result.IsDepartmentalAddressBookSupported ||
                                                             AddressBookModelHandler.GetModelHandler().GetAddressBookIndividualModelGroupHandler().CheckModel(modelName);
                }
                // The indexer overwrites rather than adds, so a concurrent miss for the same model
                // does not throw.
                deviceSupportedFunctionalityMemory[modelNameKey] = deviceSupportedFitures;
            }

            result.IsHyPasSupported |= deviceSupportedFitures.IsHyPasSupported;
            result.IsOptionalFunctionsSupported |= deviceSupportedFitures.IsOptionalFunctionsSupported;
            // Generation is assigned rather than ORed, so it reflects the current device.
            result.DeviceGeneration = deviceGeneration.Value.ToString();
            if (featureState.FeatureSet != FeatureSet.SdkSupported)
            {
                result.IsAddressBookSupported |= deviceSupportedFitures.IsAddressBookSupported;
                result.IsDepartmentalAddressBookSupported |= deviceSupportedFitures.IsDepartmentalAddressBookSupported;
                result.IsCertificatesSupported |= deviceSupportedFitures.IsCertificatesSupported;
                result.IsScepSettingsSupported |= deviceSupportedFitures.IsScepSettingsSupported;
                result.IsFirmwareUpgradeSupported |= deviceSupportedFitures.IsFirmwareUpgradeSupported;
                result.IsDeviceSettingsSupported |= deviceSupportedFitures.IsDeviceSettingsSupported;
                result.IsPanelNoteSupported |= deviceSupportedFitures.IsPanelNoteSupported;
                result.IsSimpleLoginKeySupported |= deviceSupportedFitures.IsSimpleLoginKeySupported;
                result.IsUserListSupported |= deviceSupportedFitures.IsUserListSupported;
                result.IsNetworkGroupSupported |= deviceSupportedFitures.IsNetworkGroupSupported;
                result.AreAuthenticationSettingsSupported |= deviceSupportedFitures.AreAuthenticationSettingsSupported;
                // Direct registration is checked against this device's id on every call,
                // independent of the cached entry.
                result.IsDirectRegistrationSupported |= DeviceAgentVersionService.GetDeviceAgentVersion(deviceInfo.FilterInfo.DeviceId) != 0;
                // The restart, document box and both import/export checks are per-device and not
                // cached. On an aggregate, the || short-circuits after the first true, so later
                // devices are not probed for that feature.
                result.IsRestartDeviceSupported = result.IsRestartDeviceSupported || IsRestartDeviceSupported(deviceController.Value, deviceInfo.AdaptorParams, deviceGeneration.Value);
                result.IsDocumentBoxSupported = result.IsDocumentBoxSupported || IsDocumentBoxSupported(deviceInfo.CapabilityParams, deviceController.Value);
                result.IsDocImpexSupported = result.IsDocImpexSupported || IsDocImpexSupported(deviceInfo.CapabilityParams, deviceController.Value);
                result.IsSysImpexSupported = result.IsSysImpexSupported || IsSysImpexSupported(deviceInfo.CapabilityParams, deviceController.Value);
                // The location-writable and remote services values are
                // assigned rather than ORed. On a shared aggregate, the last device processed
                // decides them.
                result.IsLocationWritable = deviceInfo.CapabilityParams.IsLocationWritable;
                // The cache-building block never sets IsFaxSupported. This flag therefore becomes
                // true only when result already held it or this device's stored fax capability is
                // true.
                result.IsFaxSupported = result.IsFaxSupported || deviceSupportedFitures.IsFaxSupported || deviceInfo.CapabilityParams.IsSupportFax.GetValueOrDefault();
                result.IsRemoteServicesSettingsSupported = deviceSupportedFitures.IsRemoteServicesSettingsSupported;
                result.IsCloudAccessSupported |= deviceSupportedFitures.IsCloudAccessSupported;
                result.IsAccountsSupported |= deviceSupportedFitures.IsAccountsSupported;
                result.IsMediaGroupSupported |= deviceSupportedFitures.IsMediaGroupSupported;
                result.IsSizeListSupported |= deviceSupportedFitures.IsSizeListSupported;
                // The departmental address book flag is ORed a second time with the same cached
                // value that was merged above.
                result.IsDepartmentalAddressBookSupported |= deviceSupportedFitures.IsDepartmentalAddressBookSupported;
            }
        }
    }
}
