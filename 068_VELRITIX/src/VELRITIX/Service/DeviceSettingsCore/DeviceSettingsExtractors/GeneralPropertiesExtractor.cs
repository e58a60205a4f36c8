/*
 * Gathers a device's general settings in one batch. ExtractProperties(bool?) builds a set of
 * sub-extractors and requests the union of their property IDs, plus a few IDs of its own, from the
 * device controller in a single GetProperties call. It then passes the returned dictionary to the
 * override, where each sub-extractor picks out its part. Sub-units feed both the media-input and
 * unit extractors, and media inputs feed the unit extractor, so the order of the override's steps
 * matters. When IsDesignJetFeatureSet is true, both the requested ID set and the extraction add
 * further values, and a failure in the public entry point is logged and returns null.
 */
using App.Alerts;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.FunctionalityController;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    public class GeneralPropertiesExtractor : ParallelPropertiesExtractor<GeneralDeviceExtractionProperties>
    {
        /// <summary>
        /// Resolved from the IoC container only on first use, through _Logger.
        /// </summary>
        private readonly Lazy<ILogger<GeneralPropertiesExtractor>> _logger = IoC.Instance().GetLazy<ILogger<GeneralPropertiesExtractor>>();
        /// <summary>
        /// Resolved lazily, but IsDesignJetFeatureSet asks it for the current feature state on
        /// every access, so GetUnion and the override each see the state at the moment they run.
        /// </summary>
        private readonly Lazy<IFeatureStateProvider> _featureStateProvider = IoC.Instance().GetLazy<IFeatureStateProvider>();
        /// <summary>
        /// Compared against the upper-cased brand from the adaptor parameters in IsKyocerBrand.
        /// </summary>
        private const string BrandName_JALROVIK = "JALROVIK";
        /// <summary>
        /// Static, so the first ExtractProperties call builds it once per process and every
        /// instance then shares it; a feature-set change after that point does not change which IDs
        /// are requested.
        /// </summary>
        private static HashSet<int> _propertiesToExtract;
        private IFunctionalityController _functionalityController;
        private CapabilityExtractor _capabilityExtractor;
        private FirmwareExtractor _firmwareExtractor;
        private LocationExtractor _locationExtractor;
        private SubUnitExtractor _subUnitExtractor;
        private MediaInputExtractor _mediaInputExtractor;
        private MaintenanceKitExtractor _maintenanceKitExtractor;
        private MemorySettingsExtractor _memorySettingsExtractor;
        private UnitExtractor _unitExtractor;
        private PanelMessagesExtractor _panelMessagesExtractor;
        private WirelessPopertiesExtractor _wirelessExtractor;
        private EmulationInfosExtractor _emulationInfosExtractor;
        /// <summary>
        /// Supplies the brand name for IsKyocerBrand and is passed whole to
        /// OptionalFunctionsExtractor.
        /// </summary>
        private readonly DeviceAdaptorParams _deviceAdaptorParams;
        private ILogger<GeneralPropertiesExtractor> _Logger => _logger.Value;
        private bool IsDesignJetFeatureSet => _featureStateProvider.Value.GetFeatureState().FeatureSet == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.DESIGN_JET;

        /// <summary>
        /// Null until the first ExtractProperties(bool?) call fills the static set.
        /// </summary>
        public override HashSet<int> PropertiesToExtract => _propertiesToExtract;

        /// <summary>
        /// Only stores collaborators; no sub-extractors exist until ExtractProperties(bool?) runs.
        /// </summary>
        public GeneralPropertiesExtractor(IDeviceController controller, IFunctionalityController functionalityController, string ip, DeviceAdaptorParams parameters) : base(controller, ip)
        {
            _functionalityController = functionalityController;
            _deviceAdaptorParams = parameters;
        }

        /// <summary>
        /// The nullable flag goes unchanged to controller.GetProperties. An exception from building
        /// the extractors, from the request or from the override is logged with the device IP and
        /// becomes a null return, so callers must check for null.
        /// </summary>
        public GeneralDeviceExtractionProperties ExtractProperties(bool? pollingJobOperation = null)
        {
            try
            {
                // New sub-extractors are created on every call and stored in fields because the
                // override below reads them; calling that override before this method has run on
                // the instance leaves those fields null.
                _capabilityExtractor = new CapabilityExtractor(controller, ip);
                _firmwareExtractor = new FirmwareExtractor(controller, ip);
                _locationExtractor = new LocationExtractor(controller, ip);
                _subUnitExtractor = new SubUnitExtractor(controller, ip);
                _mediaInputExtractor = new MediaInputExtractor(controller, ip);
                _maintenanceKitExtractor = new MaintenanceKitExtractor(controller, ip);
                _memorySettingsExtractor = new MemorySettingsExtractor(controller, ip);
                _unitExtractor = new UnitExtractor(controller, ip);
                _panelMessagesExtractor = new PanelMessagesExtractor(controller, ip);
                _wirelessExtractor = new WirelessPopertiesExtractor(controller, ip);
                _emulationInfosExtractor = new EmulationInfosExtractor(controller, ip);

                // ??= builds the union only while the static set is still null, so later calls
                // reuse it even though they create new sub-extractors.
                _propertiesToExtract ??= GetUnion(_capabilityExtractor, _firmwareExtractor, _locationExtractor,
                                                  _subUnitExtractor, _mediaInputExtractor,
                                                  _maintenanceKitExtractor, _memorySettingsExtractor,
                                                  _unitExtractor, _panelMessagesExtractor, _wirelessExtractor,
                                                  _emulationInfosExtractor);

                // One request covers all IDs; the returned dictionary is keyed by property ID, and
                // every sub-extractor and direct read below draws from this same dictionary.
                ConcurrentDictionary<int, RequestResult> result = controller.GetProperties(PropertiesToExtract, _Logger, null, pollingJobOperation);

                return ExtractProperties(result);
            }
            catch (Exception e)
            {
                _Logger.LogError("ExtractProperties(): Exception occurred. Device IP = " + ip + ", " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// <see cref="ExtractProperties(bool?)"/> run off the calling thread.
        /// </summary>
        public new Task<GeneralDeviceExtractionProperties> ExtractPropertiesAsync(bool? allowPolling = null)
        {
            // Task.Run schedules the work on the thread pool; because exceptions are caught inside
            // ExtractProperties, a failure shows up as a null result rather than a faulted task.
            return Task.Run(() => ExtractProperties(allowPolling));
        }

        public override GeneralDeviceExtractionProperties ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            GeneralDeviceExtractionProperties generalDeviceExtractionProperties = new GeneralDeviceExtractionProperties();

            // The capability and firmware results are cast from the sub-extractors' return values;
            // a value of another type would throw InvalidCastException here.
            generalDeviceExtractionProperties.Capability = (DeviceCapability)_capabilityExtractor.ExtractProperties(result);
            generalDeviceExtractionProperties.Firmware = (DeviceFirmware)_firmwareExtractor.ExtractProperties(result);
            generalDeviceExtractionProperties.SysLocation = _locationExtractor.ExtractProperties(result);
            // Sub-units are read once and handed to both the media-input and unit extractors, so
            // this step must come before either of them runs.
            List<DeviceOptionUnit> subUnits = _subUnitExtractor.ExtractProperties(result);
            _mediaInputExtractor.SubUnits = subUnits;
            generalDeviceExtractionProperties.MediaInputs = _mediaInputExtractor.ExtractProperties(result);
            generalDeviceExtractionProperties.MaintenanceKit = _maintenanceKitExtractor.ExtractProperties(result);
            generalDeviceExtractionProperties.Memory = _memorySettingsExtractor.ExtractProperties(result);

            // Must follow the media-input extraction, because the unit extractor is given the
            // inputs already placed on the result object.
            _unitExtractor.Inputs = generalDeviceExtractionProperties.MediaInputs;
            _unitExtractor.SubUnits = subUnits;
            generalDeviceExtractionProperties.Units = _unitExtractor.ExtractProperties(result);

            var panelMessagesExtractor = new PanelMessagesExtractor(controller, ip);
            generalDeviceExtractionProperties.PanelMessages = panelMessagesExtractor.ExtractProperties(result);
            generalDeviceExtractionProperties.Wireless = _wirelessExtractor.ExtractProperties(result);

            // These scalar reads depend on GetUnion having added the same MIB IDs to the request
            // set.
            generalDeviceExtractionProperties.PrintSpeed = controller.GetIntegerProperty(result, MibDefinitions.cPrintSpeed);
            generalDeviceExtractionProperties.AssetNumber = controller.GetStringProperty(result, MibDefinitions.kmAssetNumber);
            generalDeviceExtractionProperties.EquipmentId = controller.GetStringProperty(result, MibDefinitions.cEquipmentId);
            generalDeviceExtractionProperties.BrandName = controller.GetStringProperty(result, MibDefinitions.cBrandName);
            generalDeviceExtractionProperties.OEMBrandName = controller.GetStringProperty(result, MibDefinitions.kmBrandName);
            var authenticationMode = controller.GetStringProperty(result, MibDefinitions.KmAuthenticationMode);
            // GetAuthenticateMode turns the raw string into an enum value, giving NOT_APPLICABLE
            // when the property is missing or empty.
            generalDeviceExtractionProperties.AuthenticationMode = GetAuthenticateMode(authenticationMode);
            var hostName = controller.GetStringProperty(result, MibDefinitions.hrDeviceName);
            generalDeviceExtractionProperties.HostName = hostName;
            // These extra fields are filled only under the feature check; otherwise they keep the
            // defaults of a new GeneralDeviceExtractionProperties.
            if (IsDesignJetFeatureSet)
            {
                generalDeviceExtractionProperties.PnpId = controller.GetStringProperty(result, MibDefinitions.cPnpId);
                var networkInfoExtractor = new NetworkInfoExtraction(controller, ip);
                generalDeviceExtractionProperties.NetworkInfo = networkInfoExtractor.ExtractProperties(result);
                var modelHandler = ModelHandler.getModelHandler();
                var SN = controller.GetStringProperty(result, MibDefinitions.cSerialNumber);
                // The flag is true whenever the lookup returns anything other than the literal
                // "na", including a null return.
                generalDeviceExtractionProperties.IsTdrsDevice = modelHandler.getWsdlAccess(60024, SN) != @"na";
                // This try covers only the brand-specific part. If it throws, the error is logged
                // and the fields below are still filled; HyPasApplications may already be set when
                // OptionalFunctions fails.
                try
                {
                    // The brand comes from the adaptor parameters, not from the BrandName value
                    // just read from the device.
                    if(IsKyocerBrand(_deviceAdaptorParams.BrandName))
                    {
                        // The null-conditional calls leave HyPasApplications null when no
                        // functionality controller was supplied or it returns no info.
                        var functionality = _functionalityController?.GetFunctionalityInfo();
                        generalDeviceExtractionProperties.HyPasApplications = functionality?.HyPasApplications;
                        generalDeviceExtractionProperties.OptionalFunctions = new OptionalFunctionsExtractor(_deviceAdaptorParams).ExtractProperties(result);
                    }                    
                }
                catch (Exception ex)
                {
                    _Logger.LogError(ex, "ExtractProperties: Exception occurred during getting HyPAS or OptionalFunctions");
                }
                // Runs whether or not the brand-specific block succeeded, since it sits after the
                // try/catch.
                generalDeviceExtractionProperties.EmulationInfos = _emulationInfosExtractor.ExtractProperties(result);
                var defaultExtractor = new DefaultUnitExtractor(controller, ip);
                generalDeviceExtractionProperties.DefaultUnits = defaultExtractor.ExtractProperties(result);
                var displayLanguage = controller.GetStringProperty(result, MibDefinitions.cDefaultUILanguage);
                generalDeviceExtractionProperties.DisplayLanguage = displayLanguage;
            }

            return generalDeviceExtractionProperties;
        }
        
        /// <summary>
        /// Returns false for null, empty or whitespace-only input. Otherwise it upper-cases the
        /// string using the current culture and compares exactly, so "jalrovik" matches but "
        /// JALROVIK" with a leading space does not.
        /// </summary>
        static bool IsKyocerBrand(string brand)
        {
            if (string.IsNullOrWhiteSpace(brand))
            {
                return false;
            }
          
            return brand.ToUpper().Equals(BrandName_JALROVIK);
        }

        /// <summary>
        /// Copies the first extractor's set into a new HashSet, so the union does not change that
        /// extractor's own set, then merges in the rest. At least one argument is needed, because
        /// props[0] is read unconditionally.
        /// </summary>
        private HashSet<int> GetUnion(params DevicePropertiesToExtract[] props)
        {
            HashSet<int> propertiesToExtract = new HashSet<int>(props[0].PropertiesToExtract);
            for (int i = 1; i < props.Length; i++)
            {
                propertiesToExtract.UnionWith(props[i].PropertiesToExtract);
            }

            // These are the IDs the override reads directly through GetIntegerProperty and
            // GetStringProperty rather than through a sub-extractor.
            propertiesToExtract.Add(MibDefinitions.cPrintSpeed);
            propertiesToExtract.Add(MibDefinitions.kmAssetNumber);
            propertiesToExtract.Add(MibDefinitions.KmAuthenticationMode);
            propertiesToExtract.Add(MibDefinitions.cEquipmentId);
            propertiesToExtract.Add(MibDefinitions.hrDeviceName);
            propertiesToExtract.Add(MibDefinitions.cSerialNumber);
            propertiesToExtract.Add(MibDefinitions.cBrandName);
            propertiesToExtract.Add(MibDefinitions.kmBrandName);

            //add DesignJet specific properties
            if (IsDesignJetFeatureSet)
            {
                // Added only when the feature set matches at the moment the static set is first
                // built; HashSet.Add ignores any ID already contributed by a sub-extractor.
                propertiesToExtract.Add(MibDefinitions.cPnpId);
                propertiesToExtract.Add(10000102);
                propertiesToExtract.Add(10000103);
                propertiesToExtract.Add(10000115);
                propertiesToExtract.Add(10000116);
                propertiesToExtract.Add(10000117);
                propertiesToExtract.Add(10000113);
                propertiesToExtract.Add(10000112);
                propertiesToExtract.Add(10000114);
                propertiesToExtract.Add(10000107);
                propertiesToExtract.Add(10000108);
                propertiesToExtract.Add(10000119);
                propertiesToExtract.Add(10000118);
                propertiesToExtract.Add(10000120);
                propertiesToExtract.Add(10000109);
                propertiesToExtract.Add(10000110);
                propertiesToExtract.Add(10000111);
                propertiesToExtract.Add(10000121);
                propertiesToExtract.Add(10000122);
                propertiesToExtract.Add(10000123);
                propertiesToExtract.Add(10000124);
                propertiesToExtract.Add(10000125);
                propertiesToExtract.Add(10000126);
                propertiesToExtract.Add(10000130);
                propertiesToExtract.Add(5457);
                propertiesToExtract.Add(5450);
                propertiesToExtract.Add(5422);
                propertiesToExtract.Add(10002);
                propertiesToExtract.Add(10003);
                propertiesToExtract.Add(10004);
                propertiesToExtract.Add(10017);
                propertiesToExtract.Add(10007);
                propertiesToExtract.Add(5070);
                propertiesToExtract.Add(10008);
                propertiesToExtract.Add(5071);
                propertiesToExtract.Add(10009);
                propertiesToExtract.Add(5072);
                propertiesToExtract.Add(10010);
                propertiesToExtract.Add(10012);
                propertiesToExtract.Add(10013);
                propertiesToExtract.Add(10021);
                propertiesToExtract.Add(10029);
                propertiesToExtract.Add(10022);
                propertiesToExtract.Add(10023);
                propertiesToExtract.Add(10030);
                propertiesToExtract.Add(10028);
                propertiesToExtract.Add(10031);
                propertiesToExtract.Add(10035);
                propertiesToExtract.Add(10034);
                propertiesToExtract.Add(10024);
                propertiesToExtract.Add(10026);
                propertiesToExtract.Add(10027);
                propertiesToExtract.Add(10390);
                propertiesToExtract.Add(10399);
                propertiesToExtract.Add(10391);
                propertiesToExtract.Add(10392);
                propertiesToExtract.Add(10400);
                propertiesToExtract.Add(10410);
                propertiesToExtract.Add(10411);
                propertiesToExtract.Add(10418);
                propertiesToExtract.Add(10419);
                propertiesToExtract.Add(10393);
                propertiesToExtract.Add(10394);
                propertiesToExtract.Add(10397);

                // Read in the override as the display language under the same feature check.
                propertiesToExtract.Add(MibDefinitions.cDefaultUILanguage);
            }

            return propertiesToExtract;
        }

        /// <summary>
        /// Maps the raw string by case-sensitive substring. Null or empty gives NOT_APPLICABLE, and
        /// "Local" is tested before "Network", so "Local, Network" gives LOCAL. A string containing
        /// neither, such as "None", stays NOT_APPLICABLE.
        /// </summary>
        public VELRITIX.Utility.DomainModel.Device.Enums.AuthenticateMode GetAuthenticateMode(string autheticationMode)
        {
            AuthenticateMode authenticateModeEnum = AuthenticateMode.NOT_APPLICABLE;
            if (string.IsNullOrEmpty(autheticationMode))
            {
                return authenticateModeEnum;
            }
            if (autheticationMode.Contains("Local"))
            {
                authenticateModeEnum = AuthenticateMode.LOCAL;
            }
            else if (autheticationMode.Contains("Network"))
            {
                authenticateModeEnum = AuthenticateMode.NETWORK;
            }

            return authenticateModeEnum;
        }
    }
}
