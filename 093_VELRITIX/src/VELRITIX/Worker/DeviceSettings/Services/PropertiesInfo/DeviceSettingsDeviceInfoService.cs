/*
 * Builds, for each requested device that is connected, the settings a screen can show: which
 * properties and grids its controller supports, which parameter values each may take, and which
 * constraints apply. The public GetDeviceModelInfo overloads load stored device data and filter
 * status, skip devices that are offline or have no status, and hand each remaining device to the
 * private GetDeviceModelInfo. That method walks the property map, asks GetPropertySettingInfo
 * about single and complex properties, and builds grids inline. It then flattens subproperties,
 * merges grid properties, gets constraints from the validator and attaches them through the
 * SetConstraints helpers. The field sleepTimerSettingsCount carries state from one property to the
 * next within a device pass and is reset before each device, and the service dependencies are
 * resolved lazily from the IoC container on first use.
 */
namespace VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using DataAccess.Data.Abstract;
    using VELRITIX.AccessDevice.DeviceController;
    using VELRITIX.AccessDevice.DeviceController.Core.Common;
    using VELRITIX.AccessDevice.DeviceController.Types;
    using VELRITIX.AccessDevice.DeviceController.Utility;
    using VELRITIX.Service.Device.Filters.Abstract;
    using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
    using VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract;
    using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.Common.Security;
    using OBROVIK.Utility.Ioc;
    using Utility.DomainModel.Device.Enums;
    using Utility.DomainModel.Device.Filtter;
    using Utility.DomainModel.Device;
    using Utility.DomainModel.DeviceSettings.Constants;
    using Utility.DomainModel.DeviceSettings.Converting;
    using Utility.DomainModel.DeviceSettings.Models.Constraints;
    using Utility.DomainModel.DeviceSettings.Models.Converters;
    using Utility.DomainModel.DeviceSettings.Models.Converting;
    using Utility.DomainModel.DeviceSettings.Models.Properties;
    using ON_OFF_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.ON_OFF_TYPE;
    using READ_WRITE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.READ_WRITE_TYPE;
    using REVOCATION_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.REVOCATION_TYPE;

    /// <summary>
    /// Apart from the lazily resolved services and the adapter factory, the only mutable instance
    /// state is sleepTimerSettingsCount, which GetPropertySettingInfo both increments and reads
    /// during a single device pass.
    /// </summary>
    public class DeviceSettingsDeviceInfoService : IDeviceSettingsDeviceInfoService
    {
        #region Private fields

        //Paper Source
        private const int Envelope = 7184;
        /// <summary>
        /// Cassette, BulkFeeder and the Envelope constant above are property ids. When the admin
        /// password property 60584 is absent, their supported parameters become the CASSETTE,
        /// BULK_FEEDER and ENVELOPE_FEEDER subproperties of grid property 5402.
        /// </summary>
        private const int Cassette = 7185;
        private const int BulkFeeder = 7186;

        /// <summary>
        /// These two ids serve as case labels in GetPropertySettingInfo. Stack 1 is gated on
        /// FaxFirmware1 and stack 2 on FaxFirmware2, and outside the properties page both read
        /// their choices from value 2104660 through the extractor.
        /// </summary>
        private const int FaxOutputStack1 = 617201;
        private const int FaxOutputStack2 = 617202;

        /// <summary>
        /// Counts the sleep-timer properties (5152–5158, 5163, 5173 and 5154) that passed their
        /// checks on the properties page. Case 5159 hides itself while the count is still zero, so
        /// the count only includes properties the property map lists before 5159. The public
        /// GetDeviceModelInfo resets it to zero before each device.
        /// </summary>
        private int sleepTimerSettingsCount;

        /// <summary>
        /// These strings are compared exactly against entries in the device's supported-parameter
        /// lists. List.Remove returns false when nothing matches, so a spelling difference leaves
        /// the entry in place without any error.
        /// </summary>
        private const string AppExtendedApplication = "Application";
        private const string AppExtendedExtendApplication = "Application Extend";
        private const string DocumentBox = "Document box";
        private const string Fax = "FAX";
        private const string AccessibilityFax = "Accessibility FAX";
        private const string FaxBox = "FAX box";
        private const string FaxPollingBox = "FAX polling box";
        private const string FaxMemoryRxBox = "Fax memory RX box";
        private const string CloudAccess = "Cloud access";
        private const string PollingBox = "Polling box";
        private const string CustomBox = "Custom box";
        private const string JobBox = "Job box";
        private const string InternetBrowser = "Internet browser";
        private const string UsbDrive = "USB drive";

        /// <summary>
        /// Assigned as maxGroupSettings for grids built around property 10000006 and around the
        /// notification properties. It is passed to DeviceModelGridInfo as the grid's group limit.
        /// </summary>
        private const int ParametersGroupValuePropMax = 3;
        /// <summary>
        /// Used for two different limits. In the private GetDeviceModelInfo, one or two requested
        /// categories filter the property map, while three or more mean the whole map is used. In
        /// FilterInputTrayParameters, a tray property with fewer than two remaining parameters is
        /// hidden.
        /// </summary>
        private const int SingleValuePropMin = 2;
        /// <summary>
        /// For property 60126 with LogicType 3, a tray is kept when its paper size equals either of
        /// these two strings, whatever its capacity.
        /// </summary>
        private const string SecureBrowsingSize = "Auto (Inch)";
        private const string SecureBrowsingSizeMetric = "Auto (Metric)";

        /// <summary>
        /// Created in the constructor and used to get the controller adapter for a model name. The
        /// adapter answers which properties and parameter lists the model supports.
        /// </summary>
        private readonly IDeviceControllerAdapterFactory controllerAdapterFactory;

        /// <summary>
        /// In case 31427 the machine address book is kept first and shifts the index into the
        /// parameter list by one. In case 30800 both books are kept ahead of the enabled external
        /// address books.
        /// </summary>
        private const string MachineAddressBook = "Machine address book";
        private const string DepartmentalAddressBook = "Departmental address book";

        /// <summary>
        /// Replaces the device's parameter list for every notification grid property, so those grid
        /// cells always offer On and Off, even when the device lacks the event.
        /// </summary>
        private static readonly string[] OnOffParameters = { "On", "Off" };

        /// <summary>
        /// Maps each notification grid id to the event name that must appear in the device's
        /// parameter list. The grid loop reads it with the indexer, which throws
        /// KeyNotFoundException for an id that is missing. All eight notification case labels have
        /// an entry here.
        /// </summary>
        private static readonly Dictionary<DeviceSettingsGridId, string> NotificationEventNames = new Dictionary<DeviceSettingsGridId, string>
        {
            { DeviceSettingsGridId.AddPaperNotification, "Add paper" },
            { DeviceSettingsGridId.LowTonerNotification, "Low toner" },
            { DeviceSettingsGridId.AddTonerNotification, "Add toner" },
            { DeviceSettingsGridId.CoverOpenNotification, "Cover open" },
            { DeviceSettingsGridId.PaperJamNotification, "Paper jam" },
            { DeviceSettingsGridId.AllOtherErrorsNotification, "All other errors" },
            { DeviceSettingsGridId.AlmostFullWasteTonerBoxNotification, "Almost full waste toner box" },
            { DeviceSettingsGridId.FullWasteTonerBoxNotification, "Full waste toner box" }
        };

        /// <summary>
        /// Maps each property that can be limited to OCSP to the property whose
        /// certificate-verification capability is queried for it. Several keys share a target, for
        /// example 6028901–6028903 all map to 60384. Callers use the indexer, so every case label
        /// that looks a key up must have an entry here.
        /// </summary>
        private static readonly Dictionary<int, int> CertificateVerificationProperties = new Dictionary<int, int>
        {
            { 60301, 60375 }, { 60249, 60386 }, { 60256, 60393 }, { 60259, 60383 }, { 60262, 60385 }, { 60352, 60381 },
            { 60281, 60387 }, { 60273, 60374 }, { 60275, 60373 }, { 60236, 60388 }, { 60242, 60389 }, { 60239, 60390 },
            { 60245, 60391 }, { 6028901, 60384 }, { 6028902, 60384 }, { 6028903, 60384 }, { 60600, 60602 }, { 60400, 60402 },
            { 60504, 60506 }, { 60619, 60621 }, { 60415, 60417 }, { 60420, 60422 }
        };

        /// <summary>
        /// Ids 5400, 5500 and 30000 never get the fourth constructor flag in
        /// GetCommonSettingInformation and GetComplexSettingInformation, even when the property is
        /// advanced or its controller entry is read-only.
        /// </summary>
        private static readonly IReadOnlyList<int> AdvancedSettingsTopLevel = new[] { 5400, 5500, 30000 };

        #endregion

        #region Initializations

        /// <summary>
        /// Each dependency is fetched from the IoC container only on first access to Value. This
        /// lets the parameterless constructor run before the container can supply these services.
        /// </summary>
        private readonly Lazy<ILogger<DeviceSettingsDeviceInfoService>> _logger =
            IoC.Instance().GetLazy<ILogger<DeviceSettingsDeviceInfoService>>();

        private readonly Lazy<IValuesValidator> _constraintsService =
            IoC.Instance().GetLazy<IValuesValidator>();

        private readonly Lazy<IPropertyMapManager> _propertyMapManager = IoC.Instance().GetLazy<IPropertyMapManager>();

        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();

        private readonly Lazy<IDeviceSettingsDataAccess> _deviceSettingsDataAccess =
            IoC.Instance().GetLazy<IDeviceSettingsDataAccess>();

        private readonly Lazy<IDeviceFilterService> _filterService =
            IoC.Instance().GetLazy<IDeviceFilterService>();

        /// <summary>
        /// These wrappers and direct use of the Lazy fields' Value resolve the same instance, so
        /// the code uses both forms interchangeably.
        /// </summary>
        private ILogger<DeviceSettingsDeviceInfoService> Logger => this._logger.Value;

        private IValuesValidator ConstraintsService => this._constraintsService.Value;

        private IPropertyMapManager PropertyMapManager => this._propertyMapManager.Value;

        private IDeviceDataAccess DeviceDataAccess => this._deviceDataAccess.Value;

        private IDeviceSettingsDataAccess DeviceSettingsDataAccess => this._deviceSettingsDataAccess.Value;

        /// <summary>
        /// Exposed as protected so derived classes can reach the filter service. Here it is used
        /// only by IsRestartDeviceSupportedForDS.
        /// </summary>
        protected IDeviceFilterService filterService => this._filterService.Value;

        /// <summary>
        /// The factory is created directly rather than injected, so each service instance has its
        /// own factory.
        /// </summary>
        public DeviceSettingsDeviceInfoService()
        {
            this.controllerAdapterFactory = new DeviceControllerAdapterFactory();
        }

        /// <summary>
        /// Wraps the id in a one-element array and returns the first result. The result is null
        /// when the device was skipped for its status, is a competitor model, or threw while it was
        /// being built.
        /// </summary>
        public DeviceSettingsDeviceInfo GetDeviceModelInfo(string deviceId,
            DeviceSettingsUICategory[] categories = null, bool getAdvancedSettings = false, bool isDevicePropertiesPage = false)
        {
            return this.GetDeviceModelInfo(new[] { deviceId }, categories, getAdvancedSettings, isDevicePropertiesPage).FirstOrDefault();
        }

        /// <summary>
        /// Runs one pass per stored device record and returns only the devices that produced a
        /// result. The list can therefore be shorter than deviceIds, and it follows the order that
        /// GetDeviceInformation returns, not the order of the ids passed in.
        /// </summary>
        public List<DeviceSettingsDeviceInfo> GetDeviceModelInfo(string[] deviceIds,
            DeviceSettingsUICategory[] categories = null, bool getAdvancedSettings = false, bool isDevicePropertiesPage = false)
        {
            // Both lookups are made once for the whole batch, and each device is then matched to
            // its filter entry by DeviceId.
            List<DeviceSettingsPropertiesInformation> requestedDevices = this._deviceSettingsDataAccess.Value.GetDeviceInformation(deviceIds);
            List<FullDeviceFilterInfo> fullDeviceFilterInfoList = this._deviceDataAccess.Value.GetFullDeviceFilterInfo(deviceIds);
            List<DeviceSettingsDeviceInfo> result = new List<DeviceSettingsDeviceInfo>();

            foreach (DeviceSettingsPropertiesInformation device in requestedDevices)
            {
                // A device with no filter entry gives a null status here and falls into the skip
                // branch below.
                FullDeviceFilterInfo deviceFilterInfo = fullDeviceFilterInfoList?.FirstOrDefault(fullDevice => fullDevice.FilterInfo.DeviceId == device.DeviceId);

                // Null, NotConnected and Offline are only logged at debug level. Every other
                // status goes on to build the settings.
                switch (deviceFilterInfo?.FilterInfo.Status)
                {
                    case null:
                    case DeviceStatus.NotConnected:
                    case DeviceStatus.Offline:
                        this._logger.Value.LogDebug("GetDeviceModelInfo(): Skipped not connected or offline device " + device.DeviceId);
                        break;
                    default:
                        {
                            // The base model name takes precedence, so variants that share a base
                            // model use the same controller adapter and property support.
                            string model = device.BaseModelName ?? device.ModelName;
                            // isFax reflects only the current device's fax capability.
                            bool isFax = deviceFilterInfo.CapabilityParams?.IsSupportFax == true;

                            // Bundles firmware strings and feature flags used later by the fax,
                            // colour and searchable-PDF checks in GetPropertySettingInfo, for
                            // example HasFaxFirmware and HasColorFirmware.
                            var deviceInformation = new DeviceInformation(device.DeviceId, model,
                                                                          device.FaxFirmware1, device.FaxFirmware2,
                                                                          device.ColorFirmware1, device.ColorFirmware2,
                                                                          device.IsScanExtensionActivated,
                                                                          device.IsPdfSearchable,
                                                                          device.IsWifiConnected, isFax);
                            // Adapter parameters can be null here. IsRestartDeviceSupportedForDS
                            // then throws ArgumentNullException, which the catch below turns into
                            // a logged, skipped device.
                            DeviceAdaptorParams adaptorParams = fullDeviceFilterInfoList?.FirstOrDefault(fullDevice => fullDevice.FilterInfo.DeviceId == device.DeviceId)?.AdaptorParams;
                            DeviceSettingsDeviceInfo deviceInfo = null;

                            try
                            {
                                // Reset before each device so that sleep-timer properties counted
                                // for an earlier device cannot make property 5159 visible on this
                                // one.
                                this.sleepTimerSettingsCount = 0;
                                // Any exception from building one device is caught below, so a
                                // single failing device does not stop the remaining devices in the
                                // batch.
                                deviceInfo = this.GetDeviceModelInfo(deviceInformation, categories, adaptorParams, getAdvancedSettings, isDevicePropertiesPage);
                            }
                            catch (Exception e)
                            {
                                this._logger.Value.LogError("Fail to retrieve device information. Device will be skipped. Exception: {0}", e);
                            }

                            // A null here means either the device is a competitor model or an
                            // exception was logged above. Either way nothing is added.
                            if (deviceInfo != null)
                            {
                                result.Add(deviceInfo);
                            }
                        }
                        break;
                }
            }

            return result;
        }
        /// <summary>
        /// Builds one advanced-setting entry and adds it under the property id. The supported
        /// values come from the UI side of the property's MapConverter, not from the device.
        /// Dictionary.Add throws if the id is already present.
        /// </summary>
        private void ProcessAdvancedSettings(IDeviceControllerAdapter deviceController, CommonPropertyInfo propertyInfo, KeyValuePair<int, PropertyMapEntry> advancedProp, Dictionary<int, DeviceAdvancedSettingInfo> advancedSettingsInformation)
        {
            // If the entry is not a CommonPropertyInfo, commonProperty is null, mapConverter is
            // null and supportedParameters stays null.
            CommonPropertyInfo commonProperty = advancedProp.Value as CommonPropertyInfo;
            var mapConverter = (commonProperty)?.Converter as MapConverter;
            List<string> supportedParameters = null;
            if (mapConverter != null)
            {
                // Lists every UI value the converter can map. Only property 5087 is narrowed
                // further against what the device reports.
                supportedParameters = mapConverter.Values.Select(mapValue => mapValue.UIValue).ToList();
                // Property 5087 offers either the "Application" or the "Application Extend"
                // choice, never both. Example: the device lists "Application", so "Application
                // Extend" is removed. A device list without "Application" keeps "Application
                // Extend" instead. A null device list is treated like one containing
                // "Application".
                if (advancedProp.Key == 5087)
                {
                    string[] supParams = GetSupportedParameters(deviceController, advancedProp.Key);
                    if (supParams == null || supParams.Contains(AppExtendedApplication))
                    {
                        supportedParameters.Remove(AppExtendedExtendApplication);
                    }
                    else
                    {
                        supportedParameters.Remove(AppExtendedApplication);
                    }
                }
            }
            // Read-only here means bit 4 of the controller's LogicType. A property the controller
            // does not know counts as writable.
            bool isReadOnly = this.GetPropertyReadOnly(deviceController, advancedProp.Key);
            var advancedSetting = new DeviceAdvancedSettingInfo(
                                                            commonProperty,
                                                            supportedParameters,
                                                            isReadOnly,
                                                            null);
            advancedSettingsInformation.Add(advancedProp.Key, advancedSetting);
        }

        /// <summary>
        /// Fills two outputs. It returns a dictionary of advanced single settings with advanced
        /// constraints attached, and it writes advanced grids straight into supportedGrids,
        /// overwriting any grid with the same id. The private GetDeviceModelInfo calls it before
        /// merging and constraining, so these grids are processed like the regular ones.
        /// </summary>
        public Dictionary<int, DeviceAdvancedSettingInfo> GetAdvancedSettingsInformation(IDeviceControllerAdapter deviceController, Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> supportedGrids)
        {
            var advancedPropertyMap = this._propertyMapManager.Value.GetAdvancedPropertyInfos();
            Dictionary<int, DeviceAdvancedSettingInfo> advancedSettingsInformation =
                new Dictionary<int, DeviceAdvancedSettingInfo>();
            // Each map entry is either a CommonPropertyInfo or is treated as a
            // CommonPropertyGridInfo. Entries of any other type reach the grid branch with
            // advancedGrid null.
            foreach (var advancedProp in advancedPropertyMap)
            {
                if (advancedProp.Value is CommonPropertyInfo)
                {
                    this.ProcessAdvancedSettings(deviceController, advancedProp.Value as CommonPropertyInfo, advancedProp, advancedSettingsInformation);
                }
                else
                {
                    CommonPropertyGridInfo advancedGrid = advancedProp.Value as CommonPropertyGridInfo;
                    // One controller entry is fetched for the grid's SupportId and shared by every
                    // property in the grid. The properties' own support ids are not consulted.
                    DeviceControllerPropertyInfo gridinfo =
                        deviceController.GetProperty(advancedGrid.SupportId);
                    Dictionary<int, DeviceCommonSettingInfo> grid =
                        new Dictionary<int, DeviceCommonSettingInfo>();
                    foreach (CommonPropertyInfo gridProperty in advancedGrid.Properties)
                    {
                        // Grid properties get an empty parameter list, so only the shared
                        // controller entry's LogicType and ReadOnly shape each cell.
                        DeviceCommonSettingInfo gridSetting =
                            GetCommonSettingInformation(gridProperty, new string[] { }, gridinfo);
                        grid.Add(gridProperty.Id, gridSetting);
                    }

                    // The third argument is the number of properties in the grid, so an advanced
                    // grid's group limit equals its property count.
                    supportedGrids[(DeviceSettingsGridId)advancedProp.Key] = new DeviceModelGridInfo(advancedGrid, grid, advancedGrid.Properties.Count);
                }
            }

            // Advanced constraints come from the validator without any device input and are
            // attached by key. Settings without a matching key keep their existing constraints.
            var constraints = this._constraintsService.Value.GetAdvancedConstraints();
            this.SetAdvancedConstraints(advancedSettingsInformation, constraints);

            return advancedSettingsInformation;
        }
        /// <summary>
        /// Returns true as soon as any listed device that supports restart has any of the requested
        /// properties flagged by bit 4 of its LogicType. Devices without restart support are not
        /// checked at all. An empty device list or an empty property list gives false.
        /// </summary>
        public bool IsRestartOperationRequired(IEnumerable<string> deviceIds, IEnumerable<int> propertyIds)
        {
            var fullDeviceFilterInfoList = this._deviceDataAccess.Value.GetFullDeviceFilterInfo(deviceIds);

            // The Where is deferred, so the filter over the property map is re-run for each device
            // that supports restart.
            var deviceSettingsProperties = this._propertyMapManager.Value.GetAllPropertiesWithAdvanced()
                                                                   .Where(a => propertyIds.Contains(a.Key));

            foreach (var fullDeviceFilterInfo in fullDeviceFilterInfoList)
            {
                if (this.IsRestartDeviceSupportedForDS(fullDeviceFilterInfo.AdaptorParams))
                {
                    // The adapter is chosen by the model name from the adaptor parameters. The
                    // batch overload instead uses the base or stored model name.
                    var deviceController = this.controllerAdapterFactory.GetDeviceController(fullDeviceFilterInfo.AdaptorParams.GetModelName());

                    foreach (var deviceSettingsProperty in deviceSettingsProperties)
                    {
                        if (this.GetPropertyReadOnly(deviceController, deviceSettingsProperty.Key))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the settings for one device. It picks the properties for the requested
        /// categories, asks GetPropertySettingInfo about each single or complex property, and
        /// builds grids inline with per-property special cases. It then adds advanced settings when
        /// asked, flattens and merges everything, computes constraints and packages the result. It
        /// returns null for competitor devices. The extractor built from the adaptor parameters is
        /// the source of the live device values that isDevicePropertiesPage checks depend on.
        /// </summary>
        private DeviceSettingsDeviceInfo GetDeviceModelInfo(DeviceInformation deviceInformation, DeviceSettingsUICategory[] categories, DeviceAdaptorParams deviceAdaptorParams, bool getAdvancedSettings, bool isDevicePropertiesPage)
        {
            // The model name decides the adapter, and the adapter decides which property and grid
            // ids are supported at all. Anything unknown to it is left out below.
            IDeviceControllerAdapter deviceController = this.controllerAdapterFactory.GetDeviceController(deviceInformation.ModelName);
            var functionType = deviceController.GetFunctionType();
            // A single converter is shared by all grid cases that turn device measurement strings
            // into UI values with the device's unit.
            var measurementConverter = new MeasurementConverter();

            if (functionType == DeviceFunctionType.Competitor)
            {
                this._logger.Value.LogDebug(
                    "GetDeviceModelInfo. Device is competitor. Device id - {0}, Model Name - {1}",
                    LogProtector.Hash(deviceInformation.DeviceId), deviceInformation.ModelName);

                return null;
            }

            List<PropertyMapEntry> propertyEntries = this._propertyMapManager.Value.GetAllProperties();
            List<PropertyMapEntry> requestedPropertyEntries = null;

            // A filter applies only for one or two categories. Example: categories {A} keeps only
            // properties in category A, while {A, B, C} fails the upper limit of 2 and keeps the
            // whole map, just like null or an empty array. With two categories, properties are
            // concatenated category by category.
            if (categories?.Count() > 0 && categories.Count() <= SingleValuePropMin)
            {
                requestedPropertyEntries = new List<PropertyMapEntry>();
                foreach (DeviceSettingsUICategory category in categories)
                {
                    requestedPropertyEntries = requestedPropertyEntries.Concat(
                        propertyEntries.Where(p => p.UICategory == category)).ToList();
                }
            }
            else
            {
                requestedPropertyEntries = propertyEntries;
            }

            // deviceProperties becomes the returned property map. supportedGrids collects grids
            // keyed by grid id and may receive advanced grids and lose InputMediaTypeSettings
            // along the way.
            var deviceProperties = new Dictionary<int, DeviceSettingInfo>();
            Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> supportedGrids = new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>();

            // Every later isDevicePropertiesPage check reads live values through this extractor,
            // so it is built once per device and shared by all properties and grids.
            var deviceSettingsPropertiesExtractor = new DeviceSettingsPropertiesExtractor(deviceAdaptorParams);
            // Whether the controller knows property 60584 switches the paper grids. If it does,
            // InputMediaTypeSettings is skipped and InputPaperSizeWithCassettes is built with the
            // cassette-specific branches. If not, the reverse.
            bool isAdminPasswordSettingExists = deviceController.GetProperty(60584) != null;

            foreach (PropertyMapEntry prop in requestedPropertyEntries)
            {
                // PropertyInfo entries are single or complex properties handled by
                // GetPropertySettingInfo. Everything else is tried as a grid.
                var propertyInfo = prop as PropertyInfo;
                if (propertyInfo != null)
                {
                    DeviceSettingInfo propSetting = this.GetPropertySettingInfo(deviceInformation, deviceController,
                                                                                deviceSettingsPropertiesExtractor,
                                                                                propertyInfo, isDevicePropertiesPage);
                    // A null result means the property is unsupported on this device or was hidden
                    // by one of the checks, and it is simply left out.
                    if (propSetting != null)
                    {
                        deviceProperties[propertyInfo.Id] = propSetting;
                    }
                }
                else
                {
                    var grid = prop as CommonPropertyGridInfo;

                    // Entries that are neither properties nor grids are skipped, and so is the
                    // input media type grid when 60584 exists.
                    bool isPropertyGridWithoutGridValues = grid != null && grid.Id == (int)DeviceSettingsGridId.InputMediaTypeSettings && isAdminPasswordSettingExists;
                    if (grid == null || isPropertyGridWithoutGridValues)
                    {
                        continue;
                    }

                    // Without 60584 the input paper size grid with cassettes is not shown.
                    bool isInputPaperSizeGrid = grid.Id == (int)DeviceSettingsGridId.InputPaperSizeWithCassettes;
                    if (isInputPaperSizeGrid && !isAdminPasswordSettingExists)
                    {
                        continue;
                    }

                    // True only for the cassette paper-size grid on devices with 60584. It enables
                    // the cassette branches in cases 5401 and 5402 and the id bypass below.
                    bool isPropertyGridInputPaperSize = isInputPaperSizeGrid && isAdminPasswordSettingExists;
                    // Shared by all properties of this grid. The last case that sets it wins, and
                    // it stays null when no case sets it.
                    int? maxGroupSettings = null;
                    Dictionary<int, DeviceCommonSettingInfo> gridProperties = new Dictionary<int, DeviceCommonSettingInfo>();
                    foreach (var property in grid.Properties)
                    {
                        // Each grid property is checked against its own SupportId. A null result
                        // normally means the cell is left out.
                        DeviceControllerPropertyInfo gridinfo = deviceController.GetProperty(property.SupportId);
                        var enabled = true;
                        // On the cassette paper-size grid, ids 5400, 5401, 5402, 6782 and 6783 are
                        // built even when the controller does not know their SupportId. They then
                        // reach GetCommonSettingInformation with a null controller entry.
                        if (gridinfo != null || (isPropertyGridInputPaperSize
                            && (property.Id == 5400
                            || property.Id == 5401
                            || property.Id == 5402
                            || property.Id == 6782
                            || property.Id == 6783)))
                        {
                            // Parameters come from SupportedParametersId, which can differ from
                            // SupportId. A null list still lets the cell be created unless a case
                            // sets enabled to false.
                            var paramters = GetSupportedParameters(deviceController, property.SupportedParametersId);
                            // Stays null unless a case builds it. Only a non-empty dictionary is
                            // passed on below.
                            Dictionary<string, string[]> subproperties = null;

                            switch (property.Id)
                            {
                                // Property 10000006 is judged by property 20202 instead. If 20202
                                // is supported and the parameter list has more than one value, the
                                // grid gets a group limit of 3. With one value or none, the cell
                                // keeps a null controller entry but is still added.
                                case 10000006:
                                    gridinfo = deviceController.GetProperty(20202);
                                    if (gridinfo != null)
                                    {
                                        if (paramters != null && paramters.Length > 1)
                                        {
                                            maxGroupSettings = ParametersGroupValuePropMax;
                                        }
                                        else
                                        {
                                            gridinfo = null;
                                        }
                                    }
                                    break;
                                case (int)DeviceSettingsGridId.AddPaperNotification:
                                case (int)DeviceSettingsGridId.LowTonerNotification:
                                case (int)DeviceSettingsGridId.AddTonerNotification:
                                case (int)DeviceSettingsGridId.CoverOpenNotification:
                                case (int)DeviceSettingsGridId.PaperJamNotification:
                                case (int)DeviceSettingsGridId.AllOtherErrorsNotification:
                                case (int)DeviceSettingsGridId.AlmostFullWasteTonerBoxNotification:
                                case (int)DeviceSettingsGridId.FullWasteTonerBoxNotification:
                                    // A notification whose event name is missing from the device's
                                    // list keeps its cell, but with a null controller entry, which
                                    // makes GetCommonSettingInformation pass false and no
                                    // read-only state. Either way the parameters become On and Off
                                    // and the group limit is 3.
                                    if (paramters == null || !paramters.Contains(NotificationEventNames[(DeviceSettingsGridId)property.Id]))
                                    {
                                        gridinfo = null;
                                    }
                                    paramters = OnOffParameters;
                                    maxGroupSettings = ParametersGroupValuePropMax;
                                    break;
                                case 5500:
                                    // When DeviceInformation carries no device id, only values
                                    // starting with "Custom" are kept. Example: {"A4", "Custom 1",
                                    // "Custom 2"} becomes {"Custom 1", "Custom 2"}.
                                    if (paramters != null && deviceInformation.DeviceId == null)
                                    {
                                        paramters = paramters.Where(param => param.StartsWith("Custom")).ToArray();
                                    }
                                    break;
                                case 5503:
                                    // Any non-empty device list is replaced by the two fixed
                                    // choices. A null or empty list is kept as it is.
                                    paramters = paramters != null && paramters.Length > 0 ? new[] { "Permit", "Prohibit" } : paramters;
                                    break;
                                case 10326:
                                case 10425:
                                    // Only on the properties page, and unless
                                    // GetKerberosNetworkAuth reports true, is the list cut to its
                                    // first value. A null result from that call counts as false.
                                    if (isDevicePropertiesPage)
                                    {
                                        bool? isMaskPassword = deviceSettingsPropertiesExtractor.GetKerberosNetworkAuth(this._logger.Value);
                                        if (!isMaskPassword.GetValueOrDefault() && paramters?.Length > 0)
                                        {
                                            paramters = new[] { paramters[0] };
                                        }
                                    }

                                    break;
                                case 5403:
                                case 5404:
                                    // Outside the properties page these two cells are not added to
                                    // the grid at all.
                                    if (!isDevicePropertiesPage)
                                    {
                                        enabled = false;
                                    }
                                    break;
                                case 5402:
                                    subproperties = new Dictionary<string, string[]>();
                                    // On the cassette grid, the media-type lists of up to six
                                    // trays are read. Each non-empty list becomes a named
                                    // subproperty. The cell's own parameters end as the
                                    // multipurpose tray list if there is one, otherwise the first
                                    // non-null list in the fallback chain below.
                                    if (isPropertyGridInputPaperSize)
                                    {
                                        string[] settingMultiPurposeTray = GetSupportedParameters(deviceController, 60586);
                                        string[] settingCassetteMediaType = GetSupportedParameters(deviceController, 60587);
                                        string[] setting3n4MediaType = GetSupportedParameters(deviceController, 60608);
                                        string[] setting5A4MediaType = GetSupportedParameters(deviceController, 60609);
                                        string[] setting5A3MediaType = GetSupportedParameters(deviceController, 60610);
                                        string[] settinginserterMediaType = GetSupportedParameters(deviceController, 60611);

                                        if (settingCassetteMediaType != null && settingCassetteMediaType.Any())
                                        {
                                            paramters = settingCassetteMediaType;
                                            // On the properties page "Vellum" is dropped from the
                                            // cassette list when the device's cassette media types
                                            // are known and lack "VELLUM". An empty or null device
                                            // list keeps it. The filtered list is also what
                                            // CASSETTE_MEDIA_TYPES receives.
                                            if (isDevicePropertiesPage)
                                            {
                                                List<string> cassetteMediaList = settingCassetteMediaType.ToList();
                                                ArrayList mediaType = deviceSettingsPropertiesExtractor.GetSupportedCassetteMediaTypes();
                                                if (mediaType != null && mediaType.Count > 0 && !mediaType.Contains("VELLUM"))
                                                {
                                                    cassetteMediaList.Remove("Vellum");
                                                }
                                                paramters = cassetteMediaList.ToArray();
                                            }
                                            subproperties.Add("CASSETTE_MEDIA_TYPES", paramters);
                                        }
                                        if (setting3n4MediaType != null && setting3n4MediaType.Any())
                                        {
                                            subproperties.Add("CASSETTE_3N4_MEDIA_TYPES", setting3n4MediaType);
                                        }
                                        if (setting5A4MediaType != null && setting5A4MediaType.Any())
                                        {
                                            subproperties.Add("CASSETTE_5A4_MEDIA_TYPES", setting5A4MediaType);
                                        }
                                        if (setting5A3MediaType != null && setting5A3MediaType.Any())
                                        {
                                            subproperties.Add("CASSETTE_5A3_MEDIA_TYPES", setting5A3MediaType);
                                        }
                                        if (settinginserterMediaType != null && settinginserterMediaType.Any())
                                        {
                                            subproperties.Add("INSERTER_MEDIA_TYPES", settinginserterMediaType);
                                        }

                                        // A non-empty multipurpose tray list overrides the
                                        // cassette list chosen above as the cell's parameters.
                                        if (settingMultiPurposeTray != null && settingMultiPurposeTray.Any())
                                        {
                                            subproperties.Add("MP_TRAY_MEDIA_TYPES", settingMultiPurposeTray);
                                            paramters = settingMultiPurposeTray;
                                        }
                                        else
                                        {
                                            // Falls back through cassette, 3n4, 5A4, 5A3 and
                                            // inserter lists, testing only for null. A non-null
                                            // but empty list therefore ends the chain. Example:
                                            // cassette null and 3n4 empty makes the parameters
                                            // that empty 3n4 list. If all five are null, the cell
                                            // is disabled.
                                            string[] supportedMedia = settingCassetteMediaType;
                                            if (settingCassetteMediaType == null)
                                            {
                                                supportedMedia = setting3n4MediaType;
                                                if (setting3n4MediaType == null)
                                                {
                                                    supportedMedia = setting5A4MediaType;
                                                    if (setting5A4MediaType == null)
                                                    {
                                                        supportedMedia = setting5A3MediaType;
                                                        if (setting5A3MediaType == null)
                                                        {
                                                            supportedMedia = settinginserterMediaType;
                                                            if (settinginserterMediaType == null)
                                                            {
                                                                supportedMedia = null;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            paramters = supportedMedia;
                                            if (paramters == null)
                                            {
                                                enabled = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without the cassette grid, each row of the input tray
                                        // media matrix becomes a subproperty keyed by its index
                                        // ("0", "1", ...). A row that is not an ArrayList is
                                        // stored as null.
                                        var inputTrayMediaMatrix = deviceSettingsPropertiesExtractor.GetInputTrayMediaMatrix();
                                        if (inputTrayMediaMatrix != null && inputTrayMediaMatrix.Count > 0)
                                        {
                                            for (int index = 0; index < inputTrayMediaMatrix.Count; index++)
                                            {
                                                var param = (inputTrayMediaMatrix[index] as ArrayList)?.ToArray(typeof(string)) as string[];

                                                subproperties.Add(index.ToString(), param);
                                            }
                                        }

                                        // The three feeder lists are added only when non-empty, so
                                        // a device without a bulk feeder simply has no BULK_FEEDER
                                        // key.
                                        var cassettes = GetSupportedParameters(deviceController, Cassette);
                                        if (cassettes != null && cassettes.Length > 0)
                                        {
                                            subproperties.Add("CASSETTE", cassettes);
                                        }

                                        var bulkFeeder = GetSupportedParameters(deviceController, BulkFeeder);
                                        if (bulkFeeder != null && bulkFeeder.Length > 0)
                                        {
                                            subproperties.Add("BULK_FEEDER", bulkFeeder);
                                        }

                                        var envelopeFeeder = GetSupportedParameters(deviceController, Envelope);
                                        if (envelopeFeeder != null && envelopeFeeder.Length > 0)
                                        {
                                            subproperties.Add("ENVELOPE_FEEDER", envelopeFeeder);
                                        }
                                    }
                                    break;
                                case 6782:
                                    {
                                        // Width limits for the custom paper size. The default
                                        // minimum and maximum come from properties 60185 and
                                        // 60188. On the properties page they are converted into
                                        // the device's unit and per-tray limits MIN_n and MAX_n
                                        // are added. Elsewhere the raw strings are passed on, plus
                                        // cassette limits when 60584 exists.
                                        subproperties = new Dictionary<string, string[]>();
                                        var minMedia = GetSupportedParameters(deviceController, 60185);
                                        var maxMedia = GetSupportedParameters(deviceController, 60188);
                                        if (isDevicePropertiesPage)
                                        {
                                            // The unit is stored as a subproperty so the UI can
                                            // label converted values. Converted numbers are
                                            // formatted with the invariant culture, so the decimal
                                            // point is always a dot.
                                            string unit = deviceSettingsPropertiesExtractor.GetUnitOfMeasurement();
                                            subproperties.Add("UNIT", new[] { unit });
                                            if (minMedia != null && minMedia.Length > 0)
                                            {
                                                string defaultMinValue = minMedia[0];
                                                decimal minValue = measurementConverter.FromBe2Ui(unit, defaultMinValue);
                                                subproperties.Add("DEFAULT_MIN", new[] { minValue.ToString(CultureInfo.InvariantCulture) });
                                            }
                                            if (maxMedia != null && maxMedia.Length > 0)
                                            {
                                                string defaultMaxValue = maxMedia[0];
                                                decimal maxValue = measurementConverter.FromBe2Ui(unit, defaultMaxValue);
                                                subproperties.Add("DEFAULT_MAX", new[] { maxValue.ToString(CultureInfo.InvariantCulture) });
                                            }
                                            // One MIN_n entry is added per tray in device order,
                                            // converted the same way as the defaults. Example:
                                            // three trays give MIN_0, MIN_1 and MIN_2. An empty or
                                            // null list adds none.
                                            ArrayList inputMinMedia = deviceSettingsPropertiesExtractor.GetXRangeMinPerTray();
                                            if (inputMinMedia != null && inputMinMedia.Count > 0)
                                            {
                                                for (int index = 0; index < inputMinMedia.Count; index++)
                                                {
                                                    string inputMinMediaValue = (string)inputMinMedia[index];
                                                    decimal minValue = measurementConverter.FromBe2Ui(unit, inputMinMediaValue);
                                                    subproperties.Add("MIN_" + index.ToString(), new[] { minValue.ToString(CultureInfo.InvariantCulture) });
                                                }
                                            }
                                            ArrayList inputMaxMedia = deviceSettingsPropertiesExtractor.GetXRangeMaxPerTray();
                                            if (inputMaxMedia != null && inputMaxMedia.Count > 0)
                                            {
                                                for (int index = 0; index < inputMaxMedia.Count; index++)
                                                {
                                                    string inputMaxMediaValue = (string)inputMaxMedia[index];
                                                    decimal maxValue = measurementConverter.FromBe2Ui(unit, inputMaxMediaValue);
                                                    subproperties.Add("MAX_" + index.ToString(), new[] { maxValue.ToString(CultureInfo.InvariantCulture) });
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (minMedia != null && minMedia.Length > 0)
                                            {
                                                subproperties.Add("DEFAULT_MIN", minMedia);
                                            }
                                            if (maxMedia != null && maxMedia.Length > 0)
                                            {
                                                subproperties.Add("DEFAULT_MAX", maxMedia);
                                            }

                                            // Cassette limits from properties 60578 and 60580 are
                                            // passed on in full here, while cases 5405 and 5406
                                            // keep only the first value.
                                            if (isAdminPasswordSettingExists)
                                            {
                                                string[] mimimumSise = GetSupportedParameters(deviceController, 60578);
                                                string[] maximumSise = GetSupportedParameters(deviceController, 60580);

                                                if (mimimumSise != null && mimimumSise.Length > 0)
                                                {
                                                    subproperties.Add("DEFAULT_CAS_MIN", mimimumSise);
                                                }
                                                if (maximumSise != null && maximumSise.Length > 0)
                                                {
                                                    subproperties.Add("DEFAULT_CAS_MAX", maximumSise);
                                                }
                                            }
                                        }

                                        // On devices with 60584 whose model is in Sirius2Printers
                                        // or Libra2Printers, the UI is told that the multipurpose
                                        // tray is not supported for custom sizes.
                                        if (isAdminPasswordSettingExists)
                                        {
                                            if (DeviceModelList.Sirius2Printers.Contains(deviceInformation.ModelName) || DeviceModelList.Libra2Printers.Contains(deviceInformation.ModelName))
                                            {
                                                subproperties.Add("NOT_SUPPORTED", new[] { "MP_TRAY" });
                                            }
                                        }
                                    }
                                    break;
                                case 6783:
                                    {
                                        // Height counterpart of 6782. It reads 60186 and 60189,
                                        // uses the Y range per tray, and uses 60579 and 60581 for
                                        // cassette limits. Everything else follows the same steps.
                                        subproperties = new Dictionary<string, string[]>();
                                        var minMedia = GetSupportedParameters(deviceController, 60186);
                                        var maxMedia = GetSupportedParameters(deviceController, 60189);
                                        if (isDevicePropertiesPage)
                                        {
                                            string unit = deviceSettingsPropertiesExtractor.GetUnitOfMeasurement();
                                            subproperties.Add("UNIT", new[] { unit });
                                            if (minMedia != null && minMedia.Length > 0)
                                            {
                                                string defaultMinValue = minMedia[0];
                                                decimal minValue = measurementConverter.FromBe2Ui(unit, defaultMinValue);
                                                subproperties.Add("DEFAULT_MIN", new[] { minValue.ToString(CultureInfo.InvariantCulture) });
                                            }
                                            if (maxMedia != null && maxMedia.Length > 0)
                                            {
                                                string defaultMaxValue = maxMedia[0];
                                                decimal maxValue = measurementConverter.FromBe2Ui(unit, defaultMaxValue);
                                                subproperties.Add("DEFAULT_MAX", new[] { maxValue.ToString(CultureInfo.InvariantCulture) });
                                            }
                                            ArrayList inputMinMedia = deviceSettingsPropertiesExtractor.GetYRangeMinPerTray();
                                            if (inputMinMedia != null && inputMinMedia.Count > 0)
                                            {
                                                for (int index = 0; index < inputMinMedia.Count; index++)
                                                {
                                                    string inputMinMediaValue = (string)inputMinMedia[index];
                                                    decimal minValue = measurementConverter.FromBe2Ui(unit, inputMinMediaValue);
                                                    subproperties.Add("MIN_" + index.ToString(), new[] { minValue.ToString(CultureInfo.InvariantCulture) });
                                                }
                                            }
                                            ArrayList inputMaxMedia = deviceSettingsPropertiesExtractor.GetYRangeMaxPerTray();
                                            if (inputMaxMedia != null && inputMaxMedia.Count > 0)
                                            {
                                                for (int index = 0; index < inputMaxMedia.Count; index++)
                                                {
                                                    string inputMaxMediaValue = (string)inputMaxMedia[index];
                                                    decimal maxValue = measurementConverter.FromBe2Ui(unit, inputMaxMediaValue);
                                                    subproperties.Add("MAX_" + index.ToString(), new[] { maxValue.ToString(CultureInfo.InvariantCulture) });
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (minMedia != null && minMedia.Length > 0)
                                            {
                                                subproperties.Add("DEFAULT_MIN", minMedia);
                                            }
                                            if (maxMedia != null && maxMedia.Length > 0)
                                            {
                                                subproperties.Add("DEFAULT_MAX", maxMedia);
                                            }

                                            if (isAdminPasswordSettingExists)
                                            {
                                                string[] mimimumSise = GetSupportedParameters(deviceController, 60579);
                                                string[] maximumSise = GetSupportedParameters(deviceController, 60581);

                                                if (mimimumSise != null && mimimumSise.Length > 0)
                                                {
                                                    subproperties.Add("DEFAULT_CAS_MIN", mimimumSise);
                                                }
                                                if (maximumSise != null && maximumSise.Length > 0)
                                                {
                                                    subproperties.Add("DEFAULT_CAS_MAX", maximumSise);
                                                }
                                            }
                                        }

                                        if (isAdminPasswordSettingExists)
                                        {
                                            if (DeviceModelList.Sirius2Printers.Contains(deviceInformation.ModelName) || DeviceModelList.Libra2Printers.Contains(deviceInformation.ModelName))
                                            {
                                                subproperties.Add("NOT_SUPPORTED", new[] { "MP_TRAY" });
                                            }
                                        }
                                    }
                                    break;
                                case 5400:
                                    {
                                        // The full paper-size list is offered when the
                                        // controller's property 5405 has LogicType 2 or the device
                                        // is Gdi1. Otherwise, and also when the parameter list is
                                        // null, only "Custom" is offered under FOR_PAPER_SIZE.
                                        DeviceGeneration generation = deviceSettingsPropertiesExtractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                        DeviceControllerPropertyInfo sizeProperty = deviceController.GetProperty(5405);
                                        if (paramters != null && ((sizeProperty != null && sizeProperty.LogicType == 2) || generation == DeviceGeneration.Gdi1))
                                        {
                                            List<string> paperSizeList = paramters.ToList();
                                            if (isDevicePropertiesPage)
                                            {
                                                ArrayList inputModelNames = deviceSettingsPropertiesExtractor.GetInputModelName();
                                                // On the properties page the list is cut to one size
                                                // per input model name. Example: six sizes and four
                                                // names gives RemoveRange(4, 2), leaving the first
                                                // four sizes.
                                                if (inputModelNames != null && paramters.Length > inputModelNames.Count)
                                                {
                                                    paperSizeList.RemoveRange(inputModelNames.Count, Math.Abs(paramters.Length - inputModelNames.Count));
                                                }
                                            }
                                            subproperties = new Dictionary<string, string[]> { { "FOR_PAPER_SIZE", paperSizeList.ToArray() } };
                                            break;
                                        }

                                        subproperties = new Dictionary<string, string[]> { { "FOR_PAPER_SIZE", new[] { "Custom" } } };
                                        break;
                                    }
                                case 5405:
                                    subproperties = new Dictionary<string, string[]>();
                                    // Unlike 6782, per-tray limits here are passed through as raw
                                    // device strings without unit conversion.
                                    if (isDevicePropertiesPage)
                                    {
                                        ArrayList inputMinMedia = deviceSettingsPropertiesExtractor.GetXRangeMinPerTray();
                                        if (inputMinMedia != null && inputMinMedia.Count > 0)
                                        {
                                            for (int index = 0; index < inputMinMedia.Count; index++)
                                            {
                                                subproperties.Add("MIN_" + index.ToString(), new[] { (string)inputMinMedia[index] });
                                            }
                                        }
                                        ArrayList inputMaxMedia = deviceSettingsPropertiesExtractor.GetXRangeMaxPerTray();
                                        if (inputMaxMedia != null && inputMaxMedia.Count > 0)
                                        {
                                            for (int index = 0; index < inputMaxMedia.Count; index++)
                                            {
                                                subproperties.Add("MAX_" + index.ToString(), new[] { (string)inputMaxMedia[index] });
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Outside the properties page only the first cassette
                                        // minimum and maximum values are kept.
                                        string[] mimimumSise = GetSupportedParameters(deviceController, 60578);
                                        string[] maximumSise = GetSupportedParameters(deviceController, 60580);
                                        if (mimimumSise != null && mimimumSise.Length > 0)
                                        {
                                            subproperties.Add("DEFAULT_CAS_MIN", new[] { mimimumSise[0] });
                                        }
                                        if (maximumSise != null && maximumSise.Length > 0)
                                        {
                                            subproperties.Add("DEFAULT_CAS_MAX", new[] { maximumSise[0] });
                                        }
                                    }
                                    break;
                                case 5406:
                                    subproperties = new Dictionary<string, string[]>();
                                    if (isDevicePropertiesPage)
                                    {
                                        ArrayList inputMinMedia = deviceSettingsPropertiesExtractor.GetYRangeMinPerTray();
                                        if (inputMinMedia != null && inputMinMedia.Count > 0)
                                        {
                                            for (int index = 0; index < inputMinMedia.Count; index++)
                                            {
                                                subproperties.Add("MIN_" + index.ToString(), new[] { (string)inputMinMedia[index] });
                                            }
                                        }
                                        ArrayList inputMaxMedia = deviceSettingsPropertiesExtractor.GetYRangeMaxPerTray();
                                        if (inputMaxMedia != null && inputMaxMedia.Count > 0)
                                        {
                                            for (int index = 0; index < inputMaxMedia.Count; index++)
                                            {
                                                subproperties.Add("MAX_" + index.ToString(), new[] { (string)inputMaxMedia[index] });
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string[] mimimumSise = GetSupportedParameters(deviceController, 60579);
                                        string[] maximumSise = GetSupportedParameters(deviceController, 60581);
                                        if (mimimumSise != null && mimimumSise.Length > 0)
                                        {
                                            subproperties.Add("DEFAULT_CAS_MIN", new[] { mimimumSise[0] });
                                        }
                                        if (maximumSise != null && maximumSise.Length > 0)
                                        {
                                            subproperties.Add("DEFAULT_CAS_MAX", new[] { maximumSise[0] });
                                        }
                                    }
                                    break;
                                case 6125:
                                    // The default choice is only "Custom". On the properties page
                                    // the device's descriptions replace it. A single description
                                    // is kept whatever its text, while several are filtered to
                                    // those starting with "DP-" or "Document". Example: {"DP-1",
                                    // "Other", "Document A"} gives {"DP-1", "Document A"}.
                                    paramters = new[] { "Custom" };
                                    if (isDevicePropertiesPage)
                                    {
                                        ArrayList scanOrigDescArrayList = deviceSettingsPropertiesExtractor.GetScanOrigDesc();

                                        if (scanOrigDescArrayList != null && scanOrigDescArrayList.Count > 0)
                                        {
                                            List<string> customList = new List<string>();
                                            if (scanOrigDescArrayList.Count == 1)
                                            {
                                                customList.Add(scanOrigDescArrayList[0].ToString());
                                            }
                                            else
                                            {
                                                foreach (object scanOrigDesc in scanOrigDescArrayList)
                                                {
                                                    if (scanOrigDesc != null && (scanOrigDesc.ToString()?.StartsWith("DP-") == true ||
                                                        scanOrigDesc.ToString()?.StartsWith("Document") == true))
                                                    {
                                                        customList.Add(scanOrigDesc.ToString());
                                                    }
                                                }
                                            }
                                            paramters = customList.ToArray();
                                        }
                                    }
                                    break;
                                case 60584:
                                    // When 60584 is supported, any InputMediaTypeSettings grid
                                    // already built is removed. Grids built later in the loop are
                                    // not affected by this step.
                                    if (supportedGrids.ContainsKey(DeviceSettingsGridId.InputMediaTypeSettings))
                                    {
                                        supportedGrids.Remove(DeviceSettingsGridId.InputMediaTypeSettings);
                                    }
                                    // A non-empty parameter list is also exposed as the
                                    // OPTION_TYPE subproperty. With no parameters the cell has no
                                    // subproperties.
                                    if (paramters?.Any() == true)
                                    {
                                        List<string> paramList = paramters.ToList();
                                        subproperties = new Dictionary<string, string[]> { { "OPTION_TYPE", paramList.ToArray() } };
                                    }
                                    break;
                                case 5401:
                                    // Size counterpart of 5402 on the cassette grid. Non-empty
                                    // size lists become named subproperties, the multipurpose tray
                                    // list wins as parameters, and otherwise the same null-only
                                    // fallback chain applies, leaving the cell disabled when every
                                    // list is null.
                                    if (isPropertyGridInputPaperSize)
                                    {
                                        subproperties = new Dictionary<string, string[]>();
                                        string[] multiPurpose = GetSupportedParameters(deviceController, 60585);
                                        string[] cassetteMediaSizes = GetSupportedParameters(deviceController, 60582);
                                        string[] cassette2MediaSizes = GetSupportedParameters(deviceController, 60606);
                                        string[] cassette5A3MediaSizes = GetSupportedParameters(deviceController, 60622);
                                        string[] inserterMediaSizes = GetSupportedParameters(deviceController, 60607);

                                        if (cassetteMediaSizes != null && cassetteMediaSizes.Any())
                                        {
                                            subproperties.Add("CASSETTE_MEDIA_SIZES", cassetteMediaSizes);
                                        }
                                        if (cassette2MediaSizes != null && cassette2MediaSizes.Any())
                                        {
                                            subproperties.Add("CASSETTE2_MEDIA_SIZES", cassette2MediaSizes);
                                        }
                                        if (cassette5A3MediaSizes != null && cassette5A3MediaSizes.Any())
                                        {
                                            subproperties.Add("CASSETTE5A3_MEDIA_SIZES", cassette5A3MediaSizes);
                                        }
                                        if (inserterMediaSizes != null && inserterMediaSizes.Any())
                                        {
                                            subproperties.Add("INSERTER_MEDIA_SIZES", inserterMediaSizes);
                                        }

                                        if (multiPurpose != null && multiPurpose.Any())
                                        {
                                            paramters = multiPurpose;
                                            if (isDevicePropertiesPage)
                                            {
                                                List<string> multiPurposelist = multiPurpose.ToList();
                                                CustomPaperOriginalSetting customPaperSetting = deviceSettingsPropertiesExtractor.GetCustomPaperSizeValues();
                                                // On the properties page "Custom" is dropped from
                                                // the multipurpose sizes when the custom paper
                                                // setting has exactly one enabled flag and that flag
                                                // is OFF. With several flags it is kept.
                                                if (customPaperSetting != null && customPaperSetting.enabledList.Count == 1 && customPaperSetting.enabledList[0] == ON_OFF_TYPE.OFF
                                                    && multiPurposelist.Contains("Custom"))
                                                {
                                                    multiPurposelist.Remove("Custom");
                                                }
                                                paramters = multiPurposelist.ToArray();
                                            }
                                            subproperties.Add("MP_TRAY_MEDIA_SIZES", paramters);
                                        }
                                        else
                                        {
                                            string[] supportedMedia = cassetteMediaSizes;
                                            if (cassetteMediaSizes == null)
                                            {
                                                supportedMedia = cassette2MediaSizes;
                                                if (cassette2MediaSizes == null)
                                                {
                                                    supportedMedia = cassette5A3MediaSizes;
                                                    if (cassette5A3MediaSizes == null)
                                                    {
                                                        supportedMedia = inserterMediaSizes;
                                                        if (inserterMediaSizes == null)
                                                        {
                                                            supportedMedia = null;
                                                        }
                                                    }
                                                }
                                            }

                                            paramters = supportedMedia;
                                            if (paramters == null)
                                            {
                                                enabled = false;
                                            }
                                        }
                                    }
                                    break;
                            }

                            // Disabled cells are left out of the grid entirely. Enabled cells with
                            // subproperties pass false as the advanced flag explicitly.
                            if (enabled)
                            {
                                if (subproperties != null && subproperties.Count > 0)
                                {
                                    gridProperties[property.Id] = GetCommonSettingInformation(property, paramters, gridinfo, false, subproperties);
                                }
                                else
                                {
                                    gridProperties[property.Id] = GetCommonSettingInformation(property, paramters, gridinfo);
                                }
                            }
                        }
                    }

                    // The two paper-size grids need at least two cells to be kept. Every other
                    // grid needs one. Example: a custom paper grid with only its size cell is
                    // dropped.
                    if (grid.Id == (int)DeviceSettingsGridId.PaperSizeCustomSettings || grid.Id == (int)DeviceSettingsGridId.PaperSizeOriginalSettings)
                    {
                        if (gridProperties.Count > 1)
                        {
                            supportedGrids[(DeviceSettingsGridId)grid.Id] = new DeviceModelGridInfo(grid, gridProperties, maxGroupSettings);
                        }
                    }
                    else
                    {
                        if (gridProperties.Count > 0)
                        {
                            supportedGrids[(DeviceSettingsGridId)grid.Id] = new DeviceModelGridInfo(grid, gridProperties, maxGroupSettings);
                        }
                    }
                }
            }

            // Advanced settings are built before merging and constraining so that the advanced
            // grids they add to supportedGrids are merged and constrained too. Without the flag
            // the result carries null.
            var advancedSettingsInformation = getAdvancedSettings ? this.GetAdvancedSettingsInformation(deviceController, supportedGrids) : null;

            // deviceSettings is a working copy that gets every nested subproperty and every grid
            // cell. It is given only to the constraints service, while deviceProperties stays the
            // returned map and receives only selected grid cells.
            var deviceSettings = new Dictionary<int, DeviceSettingInfo>(deviceProperties);
            GenerateSubpropertiesDeviceSettings(deviceSettings);
            this.MergeGridProperties(deviceSettings, deviceProperties, supportedGrids);

            // The validator sees the flattened settings, so its rules can refer to subproperties
            // and grid cells by id.
            var constraints = this._constraintsService.Value.GetDeviceConstraints(deviceController,
                deviceSettingsPropertiesExtractor, deviceInformation.ModelName, deviceSettings, isDevicePropertiesPage);

            // Constraints are attached to the returned properties, including grid cells merged
            // into them, and to every grid's cells.
            this.SetConstraints(supportedGrids, deviceProperties, constraints);

            // Called after the settings are built. A null adaptorParams throws here, which the
            // batch overload catches and logs, and the device is then skipped.
            bool isRestartOperationSupported = this.IsRestartDeviceSupportedForDS(deviceAdaptorParams);

            return new DeviceSettingsDeviceInfo(deviceInformation, deviceProperties, supportedGrids, isRestartOperationSupported, advancedSettingsInformation);
        }

        /// <summary>
        /// Copies every subproperty of every complex setting, at any depth, into parentProperty.
        /// Dictionary.Add throws ArgumentException if a subproperty id is already present.
        /// </summary>
        private void GenerateSubpropertiesDeviceSettings(Dictionary<int, DeviceSettingInfo> parentProperty, Dictionary<int, DeviceSettingInfo> currentProperty = null)
        {
            currentProperty = currentProperty ?? parentProperty;

            // The ToArray snapshot is needed because on the first call currentProperty and
            // parentProperty are the same dictionary. Adding to it while enumerating its Values
            // would throw InvalidOperationException.
            foreach (var item in currentProperty.Values.OfType<DeviceComplexSettingInfo>()
                                                .Select(a => new
                                                {
                                                    PropertyInfo = a.PropertyInfo,
                                                    Subproperties = a.Subproperties
                                                }).ToArray())
            {
                foreach (var property in item.Subproperties)
                {
                    parentProperty.Add(property.Key, property.Value);
                }

                // Recurses into the subproperties so complex settings nested inside complex
                // settings are flattened too. The recursion ends when a level has no complex
                // settings.
                GenerateSubpropertiesDeviceSettings(parentProperty, item.Subproperties);
            }
        }

        /// <summary>
        /// Adds each grid cell not already present to deviceSettings. It also copies some grid
        /// cells into deviceProperties, chosen per grid by membership in the DevicePropertyList
        /// sets. Cells whose id is already in deviceSettings are skipped entirely, so a top-level
        /// property wins over a grid cell with the same id.
        /// </summary>
        private void MergeGridProperties(Dictionary<int, DeviceSettingInfo> deviceSettings, Dictionary<int, DeviceSettingInfo> deviceProperties, Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> supportedGrids)
        {
            foreach (var grid in supportedGrids)
            {
                foreach (var property in grid.Value.Properties)
                {
                    if (deviceSettings.ContainsKey(property.Key))
                    {
                        continue;
                    }

                    deviceSettings.Add(property.Key, property.Value);
                    // For weekly timers and both external address book grids, cells are copied
                    // unless they are in the exclusion list. For the other grids only listed cells
                    // are copied. Grids without a matching branch contribute nothing to
                    // deviceProperties.
                    if (grid.Key == DeviceSettingsGridId.WeeklyTimerSettings && !DevicePropertyList._weeklyTimerSettings.Contains(property.Key))
                    {
                        deviceProperties.Add(property.Key, property.Value);
                    }
                    else if (grid.Key == DeviceSettingsGridId.ExternalAddressBooks && !DevicePropertyList._externalAddressBooksWithoutHeaders.Contains(property.Key))
                    {
                        deviceProperties.Add(property.Key, property.Value);
                    }
                    else if (grid.Key == DeviceSettingsGridId.FaxServerExternalAddressBooks && !DevicePropertyList._faxServerExternalAddressBooksWithoutHeaders.Contains(property.Key))
                    {
                        deviceProperties.Add(property.Key, property.Value);
                    }
                    else if (grid.Key == DeviceSettingsGridId.MediaTypeSettings && DevicePropertyList._mediaTypeProperties.Contains(property.Key))
                    {
                        deviceProperties.Add(property.Key, property.Value);
                    }
                    else if (grid.Key == DeviceSettingsGridId.InputMediaTypeSettings && DevicePropertyList._inputMediaTypeProperties.Contains(property.Key))
                    {
                        // TryAdd keeps the existing entry if the id is already in
                        // deviceProperties. The branches using Add throw ArgumentException in that
                        // case.
                        deviceProperties.TryAdd(property.Key, property.Value);
                    }
                    else if (grid.Key == DeviceSettingsGridId.PaperSizeCustomSettings && DevicePropertyList._paperSizeCustomSettings.Contains(property.Key))
                    {
                        deviceProperties.TryAdd(property.Key, property.Value);
                    }
                    else if (grid.Key == DeviceSettingsGridId.PaperSizeOriginalSettings && DevicePropertyList._paperSizeOriginalSettings.Contains(property.Key))
                    {
                        deviceProperties.Add(property.Key, property.Value);
                    }
                    else if (grid.Key == DeviceSettingsGridId.InputPaperSizeWithCassettes && DevicePropertyList._inputPaperSizeWithCassettesProperties.Contains(property.Key))
                    {
                        deviceProperties.TryAdd(property.Key, property.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the setting for one single or complex property, or null when the controller does
        /// not know its SupportId or a check hides it. For common properties, the switch either
        /// sets commonProperty to null to hide it, rewrites the parameter list, or builds
        /// subproperties. Most checks run only on the properties page and read live values through
        /// the extractor.
        /// </summary>
        private DeviceSettingInfo GetPropertySettingInfo(DeviceInformation deviceInformation, IDeviceControllerAdapter deviceController, DeviceSettingsPropertiesExtractor extractor, PropertyInfo propertyInfo, bool isDevicePropertiesPage = false)
        {
            DeviceControllerPropertyInfo controllerProperty = deviceController.GetProperty(propertyInfo.SupportId);
            if (controllerProperty == null)
            {
                return null;
            }

            var commonProperty = propertyInfo as CommonPropertyInfo;
            if (commonProperty != null)
            {
                string[] parameters = GetSupportedParameters(deviceController, commonProperty.SupportedParametersId);
                Dictionary<string, string[]> subproperties = null;
                ArrayList faxPermitParams = null;
                int permitCount = 0;
                int permitDomainCount = 0;
                ArrayList faxRejectParams = null;
                int rejectCount = 0;
                DeviceGeneration generation;
                RequestResult requestResult;
                var measurementConverter = new MeasurementConverter();

                // Only properties that declare a positive SupportedParametersId must have a
                // parameter list. Ids of zero or less are allowed to continue with null
                // parameters.
                if (parameters == null && commonProperty.SupportedParametersId > 0)
                {
                    return null;
                }

                switch (commonProperty.Id)
                {
                    // These properties are hidden everywhere except the properties page.
                    case 5013: case 5021: case 5076: case 5079: case 10001: case 10003: case 10005: case 10006: case 10007:
                    case 10028: case 10029: case 10031: case 10032: case 10033: case 10082: case 10086: case 10093: case 10102:
                    case 10140: case 10144: case 10150: case 10180: case 10181: case 10233: case 10234: case 10235: case 10236:
                    case 10237: case 10350: case 10360: case 10375: case 10376: case 10380: case 60039: case 60198: case 60218:
                    case 60559: case 60612: case 60613: case 60623: case 60716: case 1003101: case 1003102: case 1003103:
                    case 1003104: case 1003105: case 1003501: case 1003502: case 1003503: case 1003504: case 1003505: case 6070601:
                        if (!isDevicePropertiesPage)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 102242001: case 102242002: case 102242003: case 102242004: case 102242005:
                    case 102242006: case 102242007: case 102242008: case 102242009: case 102242010:
                    case 102242501: case 102242502: case 102242503: case 102242504: case 102242505:
                    case 102242506: case 102242507: case 102242508: case 102242509: case 102242510:
                        // Only when GetFIPS1403Supported returns true on the properties page are
                        // these three algorithm names removed from the list. A null answer keeps
                        // them.
                        if (isDevicePropertiesPage && extractor.GetFIPS1403Supported() == true)
                        {
                            List<string> algorithms = parameters.ToList();
                            algorithms.Remove("MD5");
                            algorithms.Remove("SHA-1");
                            algorithms.Remove("AES-XCBC");
                            parameters = algorithms.ToArray();
                        }
                        break;
                    case 102241901: case 102241902: case 102241903: case 102241904: case 102241905:
                    case 102241906: case 102241907: case 102241908: case 102241909: case 102241910:
                    case 102242401: case 102242402: case 102242403: case 102242404: case 102242405:
                    case 102242406: case 102242407: case 102242408: case 102242409: case 102242410:
                        if (isDevicePropertiesPage && extractor.GetFIPS1403Supported() == true)
                        {
                            List<string> algorithms = parameters.ToList();
                            algorithms.Remove("3DES");
                            parameters = algorithms.ToArray();
                        }
                        break;
                    case 102242101: case 102242102: case 102242103: case 102242104: case 102242105:
                    case 102242106: case 102242107: case 102242108: case 102242109: case 102242110:
                    case 102242701: case 102242702: case 102242703: case 102242704: case 102242705:
                    case 102242706: case 102242707: case 102242708: case 102242709: case 102242710:
                        if (isDevicePropertiesPage && extractor.GetFIPS1403Supported() == true)
                        {
                            List<string> groups = parameters.ToList();
                            groups.Remove("MOD_P1024_S160");
                            parameters = groups.ToArray();
                        }
                        break;
                    case 5450:
                    case 5451:
                    case 5452:
                    case 5453:
                        if (isDevicePropertiesPage)
                        {
                            // On the properties page the choices are the device's current vector
                            // value, when there is one. An error result hides the property, and
                            // outside the page it is hidden too.
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (!(requestResult is ErrorResult))
                            {
                                ArrayList vectorValue = requestResult.VectorValue;
                                if (vectorValue != null)
                                {
                                    parameters = vectorValue.Cast<string>().ToArray();
                                }
                            }
                            else
                            {
                                commonProperty = null;
                            }
                        }
                        else
                        {
                            commonProperty = null;
                        }
                        break;
                    case 5651:
                        if (isDevicePropertiesPage)
                        {
                            // The choices come from the array value of property 5600. A null array
                            // hides 5651 on the properties page.
                            ArrayList values = extractor.GetArrayListValue(5600, this.Logger);
                            if (values != null)
                            {
                                parameters = values.Cast<string>().ToArray();
                            }
                            else
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 5057: case 5058: case 5061: case 5062: case 5063: case 5119: case 5138: case 5143: case 6115:
                    case 6152: case 6155: case 6156: case 6157: case 6158: case 6159: case 6161: case 6162: case 6163:
                    case 6164: case 6165: case 6166: case 6167: case 6168: case 6171: case 6173: case 6174: case 6176:
                    case 6177: case 6178: case 6205: case 6206: case 6212: case 6213: case 6214: case 6215: case 6216:
                    case 6230: case 6231: case 6233: case 6239: case 20001: case 20002: case 20107: case 30314: case 31502:
                    case 60044: case 60214:
                        // On the properties page the property is hidden when its query fails or
                        // the device fails the fax check. The fax check reads HasFaxFirmware on
                        // generations other than Gdi3 and IsFaxSupported on Gdi3. Example: a Gdi3
                        // device with fax firmware but IsFaxSupported false is hidden.
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                                {
                                    commonProperty = null;
                                }
                            }
                        }
                        break;
                    case 6175:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                                {
                                    commonProperty = null;
                                }
                                else if (requestResult.StringValue != null && requestResult.StringValue.Equals("DisabledOff"))
                                {
                                    commonProperty = null;
                                }
                            }
                        }
                        break;
                    case 6232:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                                {
                                    commonProperty = null;
                                }
                                else
                                {
                                    // 6232 is hidden whenever the controller's property 6154 has
                                    // LogicType 1. On the properties page that check runs only
                                    // after the query and fax checks pass.
                                    DeviceControllerPropertyInfo relatedProperty = deviceController.GetProperty(6154);
                                    if (relatedProperty != null && relatedProperty.LogicType == 1)
                                    {
                                        commonProperty = null;
                                    }
                                }
                            }
                        }
                        else
                        {
                            DeviceControllerPropertyInfo relatedProperty = deviceController.GetProperty(6154);
                            if (relatedProperty != null && relatedProperty.LogicType == 1)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 10095:
                        if (isDevicePropertiesPage)
                        {
                            // On the properties page 10095 is hidden when its controller entry is
                            // read-only. It is also hidden when authentication mode is empty or
                            // "Off" and the value of 60233 is empty or "0". Either one being set
                            // keeps it.
                            if (controllerProperty.ReadOnly)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                string authenticationMode = extractor.GetAuthenticationMode();
                                string value = extractor.GetStringValue(60233);
                                if ((string.IsNullOrEmpty(authenticationMode) || authenticationMode == "Off")
                                    && (string.IsNullOrEmpty(value) || value == "0"))
                                {
                                    commonProperty = null;
                                }
                            }
                        }
                        break;
                    case 10096:
                        if (isDevicePropertiesPage)
                        {
                            // 10096 follows the read-only state of 10095 rather than its own
                            // entry, and it needs a non-empty authentication mode other than
                            // "Off".
                            if (deviceController.GetProperty(10095).ReadOnly)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                string authenticationMode = extractor.GetAuthenticationMode();
                                if (string.IsNullOrEmpty(authenticationMode) || authenticationMode == "Off")
                                {
                                    commonProperty = null;
                                }
                            }
                        }
                        break;
                    case 10447: case 10448: case 10449: case 10450: case 10451: case 10452: case 10453: case 10454:
                    case 10455: case 10456: case 10457: case 10458: case 10459: case 10461: case 10462: case 10463:
                    case 10464: case 10465: case 10466: case 10467: case 60522: case 60523: case 1046001: case 1046002:
                    case 1046003: case 1046004: case 1046005: case 1046006: case 1046007: case 1046008: case 1046009: case 1046010:
                        if (isDevicePropertiesPage)
                        {
                            string faxServerMode = extractor.GetFaxServerMode();
                            // Only an explicit "Off" hides these fax server properties. An empty
                            // or null mode keeps them.
                            if (!string.IsNullOrEmpty(faxServerMode) && faxServerMode == "Off")
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 60249: case 60256: case 60259: case 60262: case 60281: case 60600: case 60619:
                    case 6028901: case 6028902: case 6028903:
                        // When the certificate-verification check for the mapped property returns
                        // true, the choices are cut to just "OCSP".
                        if (isDevicePropertiesPage && this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                        {
                            parameters = new[] { "OCSP" };
                        }
                        break;
                    case 60420:
                        if (isDevicePropertiesPage)
                        {
                            // i-FAX properties need both fax firmware and i-FAX activation. Only
                            // after both hold is the OCSP narrowing applied.
                            if (!deviceInformation.HasFaxFirmware() || extractor.GetIsIFaxActivated() != true)
                            {
                                commonProperty = null;
                            }
                            else if (this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                            {
                                parameters = new[] { "OCSP" };
                            }
                        }
                        break;
                    case 60352:
                        if (isDevicePropertiesPage)
                        {
                            // Only an explicit false hides this. A null answer from
                            // GetIsUniversalPrintSupported keeps the property, unlike the checks
                            // written as != true.
                            if (extractor.GetIsUniversalPrintSupported() == false)
                            {
                                commonProperty = null;
                            }
                            else if (this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                            {
                                parameters = new[] { "OCSP" };
                            }
                        }
                        break;
                    case 60235:
                    case 60237:
                        // Written as != true, so an unknown (null) DNS-over-TLS status hides the
                        // property just like false.
                        if (isDevicePropertiesPage && extractor.GetIPv4DNSOverTLSWiredStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60241:
                    case 60243:
                        if (isDevicePropertiesPage)
                        {
                            // Wireless variants need an attached Wi-Fi card first and then
                            // wireless DNS over TLS. Either one missing or unknown hides them.
                            if (extractor.GetAttachedWiFiCardStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (extractor.GetIPv4DNSOverTLSWirelessStatus() != true)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 60236:
                        if (isDevicePropertiesPage)
                        {
                            if (extractor.GetIPv4DNSOverTLSWiredStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                            {
                                parameters = new[] { "OCSP" };
                            }
                        }
                        break;
                    case 60242:
                        if (isDevicePropertiesPage)
                        {
                            if (extractor.GetAttachedWiFiCardStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (extractor.GetIPv4DNSOverTLSWirelessStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                            {
                                parameters = new[] { "OCSP" };
                            }
                        }
                        break;
                    case 60362:
                        if (isDevicePropertiesPage)
                        {
                            // On the properties page the first parameter is dropped. Example:
                            // {"X", "Y", "Z"} becomes {"Y", "Z"}. Outside the page 60362 is
                            // hidden.
                            if (parameters != null && parameters.Length > 0)
                            {
                                List<string> values = parameters.ToList();
                                values.RemoveAt(0);
                                parameters = values.ToArray();
                            }
                        }
                        else
                        {
                            commonProperty = null;
                        }
                        break;
                    case 6210:
                    case 6211:
                    case 30323:
                    case 30324:
                        if (isDevicePropertiesPage && extractor.GetInstalledFaxboardStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 6131:
                        if (isDevicePropertiesPage)
                        {
                            // On devices without colour firmware "Custom 1" and "Custom 2" are
                            // removed from the list.
                            FilterPaperSizeParamWrtColor(ref parameters, deviceInformation);
                        }
                        break;
                    case 6112:
                    case 20117:
                    case 20118:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            // A failed query or a missing parameter list hides the property. On a
                            // device that is not PDF-searchable, "Auto" is removed.
                            if (requestResult is ErrorResult || parameters == null)
                            {
                                commonProperty = null;
                            }
                            else if (!deviceInformation.IsPdfSearchable && parameters.Contains("Auto"))
                            {
                                List<string> values = parameters.ToList();
                                values.Remove("Auto");
                                parameters = values.ToArray();
                            }
                        }
                        break;
                    case 5054:
                        // "Fax reception only" is offered only on devices with fax firmware.
                        if (isDevicePropertiesPage && !deviceInformation.HasFaxFirmware() && parameters != null && parameters.Contains("Fax reception only"))
                        {
                            List<string> values = parameters.ToList();
                            values.Remove("Fax reception only");
                            parameters = values.ToArray();
                        }
                        break;
                    case 31427:
                        if (isDevicePropertiesPage)
                        {
                            // Keeps "Machine address book" first when offered, then one parameter
                            // per enabled fax server external address book. The i-th book maps to
                            // parameter i plus the machine-book offset. Example: parameters
                            // {Machine, B1, B2} and books [enabled, disabled] give {Machine, B1}.
                            // An empty result hides the property.
                            List<string> addressBooks = new List<string>();
                            if (parameters != null && parameters.Count() > 0)
                            {
                                ArrayList externalAddressBooks = extractor.GetArrayListValue(10420, this.Logger);
                                if (externalAddressBooks != null && externalAddressBooks.Count > 0)
                                {
                                    List<string> parameterList = parameters.ToList();
                                    int offset = 0;
                                    if (parameterList.Contains(MachineAddressBook))
                                    {
                                        addressBooks.Add(MachineAddressBook);
                                        offset = 1;
                                    }
                                    int index = 0;
                                    // Indices advance for disabled books too, so parameter
                                    // positions stay aligned with the book order the device
                                    // reports.
                                    foreach (FaxServerExtAddressBook externalAddressBook in externalAddressBooks)
                                    {
                                        if (externalAddressBook.Enable == true && index + offset < parameterList.Count)
                                        {
                                            addressBooks.Add(parameterList[index + offset]);
                                        }
                                        index++;
                                    }
                                }
                            }
                            if (addressBooks.Count > 0)
                            {
                                parameters = addressBooks.ToArray();
                            }
                            else
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 5159:
                        // 5159 is shown on the properties page only if at least one sleep-timer
                        // property was counted earlier in this device's pass.
                        if (isDevicePropertiesPage && this.sleepTimerSettingsCount == 0)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 20101:
                    case 20102:
                    case 20103:
                    case 20104:
                        // The searchable-PDF flag comes from the stored device record, not from
                        // the extractor.
                        if (isDevicePropertiesPage && !deviceInformation.IsPdfSearchable)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60552: case 60553: case 60554: case 60555: case 60556: case 60557: case 60558:
                        if (isDevicePropertiesPage)
                        {
                            bool? isOcrInstalled = extractor.GetIsOCRFirmwareInstalled();
                            // Shown when either the stored searchable-PDF flag is set or the
                            // extractor reports OCR firmware installed.
                            if (!deviceInformation.IsPdfSearchable && isOcrInstalled != true)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 10159: case 10361: case 10384: case 10385: case 10390: case 10391: case 10393: case 10394: case 10395:
                    case 10396: case 10398: case 10410: case 10411: case 10413: case 10414: case 10415: case 10416: case 10417:
                    case 10510: case 10512: case 10514: case 10524: case 10530: case 10531: case 10532: case 10533: case 10542:
                    case 10552: case 10553: case 10561: case 10571: case 10581: case 10592: case 10593: case 10601: case 10602:
                    case 10603: case 10604: case 10605: case 10606: case 10607: case 10612: case 10613: case 10622: case 10623:
                    case 10642: case 10643: case 10680: case 60064: case 60065: case 60066: case 60067: case 60068: case 60069:
                    case 60070: case 60071: case 60072: case 60073: case 60074: case 60075: case 60076: case 60077: case 60078:
                    case 60229: case 60230: case 60573: case 60627:
                    case 10041301: case 10041302: case 10041303: case 10041304: case 10041305:
                    case 10041306: case 10041307: case 10041308: case 10041309: case 10041310:
                    case 10051301: case 10051302: case 10051303: case 10051304: case 10051305:
                    case 10051306: case 10051307: case 10051308: case 10051309: case 10051310:
                        // Wireless properties are hidden on the properties page unless an attached
                        // Wi-Fi card is reported as true.
                        if (isDevicePropertiesPage && extractor.GetAttachedWiFiCardStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 30318:
                        // Wi-Fi Direct needs both the card and Wi-Fi Direct enabled.
                        if (isDevicePropertiesPage && (extractor.GetAttachedWiFiCardStatus() != true || extractor.GetIsWifiDirectEnabled() != true))
                        {
                            commonProperty = null;
                        }
                        break;
                    case 30308:
                        // Shown only while the message board value is exactly "On".
                        if (isDevicePropertiesPage && extractor.GetMessageBoardValue() != "On")
                        {
                            commonProperty = null;
                        }
                        break;
                    case 10468: case 10644: case 60009: case 60012: case 60035: case 60038: case 60191: case 60614: case 60615:
                        if (isDevicePropertiesPage)
                        {
                            // Requires a Wi-Fi card and a successful query of the property itself.
                            if (extractor.GetAttachedWiFiCardStatus() == true)
                            {
                                requestResult = extractor.GetRequestResult(commonProperty.Id);
                                if (requestResult is ErrorResult)
                                {
                                    commonProperty = null;
                                }
                            }
                            else
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 10397:
                        {
                            // The device's "AUTO" is renamed "Auto" in every mode before the Wi-Fi
                            // checks run. Only the first occurrence is renamed.
                            List<string> values = parameters.ToList();
                            int autoIndex = values.IndexOf("AUTO");
                            if (autoIndex >= 0)
                            {
                                values[autoIndex] = "Auto";
                            }
                            parameters = values.ToArray();
                            if (isDevicePropertiesPage)
                            {
                                if (extractor.GetAttachedWiFiCardStatus() != true)
                                {
                                    commonProperty = null;
                                }
                                else
                                {
                                    requestResult = extractor.GetRequestResult(commonProperty.Id);
                                    if (requestResult is ErrorResult)
                                    {
                                        commonProperty = null;
                                    }
                                }
                            }
                            break;
                        }
                    case 60202:
                        if (isDevicePropertiesPage)
                        {
                            if (extractor.GetAttachedWiFiCardStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (extractor.GetAttachedWiFiCardDualBandStatus() != true)
                            {
                                List<string> bands = parameters.ToList();
                                bands.Remove("5.0GHz");
                                parameters = bands.ToArray();
                            }
                        }
                        break;
                    case 10392: case 10399: case 10400: case 10412: case 10418: case 10419: case 10500: case 10511: case 10541:
                        // Hidden outside the properties page, and on it hidden without a Wi-Fi
                        // card.
                        if (!isDevicePropertiesPage)
                        {
                            commonProperty = null;
                        }
                        else if (extractor.GetAttachedWiFiCardStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60238:
                    case 60240:
                        // IPv6 counterparts of the IPv4 DNS-over-TLS checks above, with the same
                        // null-hides rule.
                        if (isDevicePropertiesPage && extractor.GetIPv6DNSOverTLSWiredStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60239:
                        if (isDevicePropertiesPage)
                        {
                            if (extractor.GetIPv6DNSOverTLSWiredStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                            {
                                parameters = new[] { "OCSP" };
                            }
                        }
                        break;
                    case 60244:
                    case 60246:
                        if (isDevicePropertiesPage)
                        {
                            if (extractor.GetAttachedWiFiCardStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (extractor.GetIPv6DNSOverTLSWirelessStatus() != true)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 60245:
                        if (isDevicePropertiesPage)
                        {
                            if (extractor.GetAttachedWiFiCardStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (extractor.GetIPv6DNSOverTLSWirelessStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                            {
                                parameters = new[] { "OCSP" };
                            }
                        }
                        break;
                    case 5069:
                    case 5161:
                    case 5193:
                    case 5195:
                        if (isDevicePropertiesPage)
                        {
                            // Only an error string exactly equal to "Not supported" hides these.
                            // Other errors keep the property.
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            string errorString = requestResult.ErrorString;
                            if (errorString != null && errorString.Equals("Not supported"))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 5131:
                        if (isDevicePropertiesPage)
                        {
                            // 5131 is judged by the query of property 30901. "Not supported" hides
                            // it. Any other error hides it when GetFieryAvailability has a value.
                            // Without an error, a READ_ONLY value hides it.
                            requestResult = extractor.GetRequestResult(30901);
                            if (requestResult.ErrorString != null)
                            {
                                if (requestResult.ErrorString.Equals("Not supported"))
                                {
                                    commonProperty = null;
                                }
                                else if (extractor.GetFieryAvailability().HasValue)
                                {
                                    commonProperty = null;
                                }
                            }
                            else if (requestResult.getValue().Equals(READ_WRITE_TYPE.READ_ONLY))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 5132:
                    case 5133:
                    case 5135:
                    case 5136:
                    case 5165:
                    case 5174:
                        if (isDevicePropertiesPage)
                        {
                            // Both checks run one after the other, so failing either one hides the
                            // property. The sleep level must be exactly "Energy saver".
                            if (!extractor.GetBoolProperty(commonProperty.Id).HasValue)
                            {
                                commonProperty = null;
                            }
                            if (!extractor.GetSleepLevelValue().Equals("Energy saver"))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 5134:
                        if (isDevicePropertiesPage)
                        {
                            // Same as the group above, but the first check uses the card reader
                            // status instead of the property's own bool value.
                            if (!extractor.GetAttachedCardReaderStatus().HasValue)
                            {
                                commonProperty = null;
                            }
                            if (!extractor.GetSleepLevelValue().Equals("Energy saver"))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 5152: case 5153: case 5155: case 5156: case 5157: case 5158: case 5163: case 5173:
                        if (isDevicePropertiesPage)
                        {
                            // In ErP mode these sleep-timer properties are hidden. Otherwise each
                            // property with a bool value is kept and increments
                            // sleepTimerSettingsCount, which property 5159 depends on.
                            if (extractor.GetErPModeStatus() == true)
                            {
                                commonProperty = null;
                            }
                            else if (!extractor.GetBoolProperty(commonProperty.Id).HasValue)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                this.sleepTimerSettingsCount++;
                            }
                        }
                        break;
                    case 5154:
                        if (isDevicePropertiesPage)
                        {
                            // 5154 follows the same rules, using USB host status, and also counts
                            // toward sleepTimerSettingsCount.
                            if (extractor.GetErPModeStatus() == true)
                            {
                                commonProperty = null;
                            }
                            else if (!extractor.GetUSBHostStatus().HasValue)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                this.sleepTimerSettingsCount++;
                            }
                        }
                        break;
                    case 10019:
                    case 10020:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            // Only the exact error "Cannot get operator name." hides these
                            // properties.
                            if (requestResult.ErrorString != null && requestResult.ErrorString.Equals("Cannot get operator name."))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 60192:
                    case 60193:
                    case 60208:
                    case 60209:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            bool? isDocProcessorInstalled = extractor.GetInstalledDocProcessorStatus();
                            // Hidden unless the document processor is reported installed and the
                            // property's own query succeeds.
                            if (isDocProcessorInstalled != true || requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 5080:
                        // The generation is checked in every mode. Gdi5 devices never get 5080.
                        generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                        if (generation == DeviceGeneration.Gdi5)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 6109:
                        // 6109 exists only on Gdi2 devices, whatever the page.
                        generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                        if (generation != DeviceGeneration.Gdi2)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 5087:
                        if (isDevicePropertiesPage)
                        {
                            // Starts from the device's destination list and removes each
                            // destination whose feature is missing on this device. Each removal
                            // below is independent, so several can apply.
                            List<string> destinations = parameters.ToList();
                            ArrayList applications = extractor.GetAppList(this.Logger);
                            if (applications == null || applications.Count == 0)
                            {
                                destinations.Remove(AppExtendedApplication);
                                destinations.Remove(AppExtendedExtendApplication);
                            }
                            if (extractor.GetInstalledHDDStatus() != true)
                            {
                                destinations.Remove(CustomBox);
                            }
                            // Job Box is removed only when job retention is -1 and job box is off.
                            // That means a non-zero integer value, or a string value other than
                            // "On". If either query fails, Job Box is kept.
                            RequestResult jobRetentionResult = extractor.GetRequestResult(5182);
                            RequestResult jobBoxResult = extractor.GetRequestResult(5085);
                            if (!(jobRetentionResult is ErrorResult) && !(jobBoxResult is ErrorResult))
                            {
                                int jobRetention = (int)jobRetentionResult.getValue();
                                if (jobBoxResult.StringValue == null)
                                {
                                    int jobBoxValue = (int)jobBoxResult.getValue();
                                    if (jobRetention == -1 && jobBoxValue != 0)
                                    {
                                        destinations.Remove(JobBox);
                                    }
                                }
                                else if (jobRetention == -1 && !jobBoxResult.StringValue.Equals("On"))
                                {
                                    destinations.Remove(JobBox);
                                }
                            }
                            if (!extractor.GetFaxMemoryRxStatus())
                            {
                                destinations.Remove(FaxMemoryRxBox);
                            }
                            // Without a fax board every fax destination is removed, and on Gdi2
                            // devices Document box as well.
                            if (extractor.GetInstalledFaxboardStatus() != true)
                            {
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                if (generation == DeviceGeneration.Gdi2)
                                {
                                    destinations.Remove(DocumentBox);
                                }
                                destinations.Remove(Fax);
                                destinations.Remove(AccessibilityFax);
                                destinations.Remove(FaxBox);
                                destinations.Remove(FaxPollingBox);
                                destinations.Remove(FaxMemoryRxBox);
                            }
                            if (extractor.GetCloudAgentMode() != true)
                            {
                                destinations.Remove(CloudAccess);
                            }
                            // USB drive is removed when either property 5066 or 5160 is available.
                            // Internet browser is removed when property 5120 is not available.
                            if (extractor.GetPropertyAvailability(5066) || extractor.GetPropertyAvailability(5160))
                            {
                                destinations.Remove(UsbDrive);
                            }
                            if (!extractor.GetPropertyAvailability(5120))
                            {
                                destinations.Remove(InternetBrowser);
                            }
                            parameters = destinations.ToArray();
                        }
                        break;
                    case 5121:
                        if (isDevicePropertiesPage)
                        {
                            // The choices are replaced by the device's installed application list
                            // on the properties page.
                            ArrayList applications = extractor.GetAppList(this.Logger);
                            parameters = applications.Cast<string>().ToList().ToArray();
                        }
                        break;
                    case 5162:
                        if (isDevicePropertiesPage)
                        {
                            // Needs a Gdi4 device with an HDD reported installed. The HDD is only
                            // queried once the generation check passes.
                            generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                            if (generation != DeviceGeneration.Gdi4)
                            {
                                commonProperty = null;
                            }
                            if (commonProperty != null && extractor.GetInstalledHDDStatus() != true)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 5035:
                    case 60550:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            // Only the exact error "Response is null." hides the property.
                            // Otherwise the choices become the device's supported languages.
                            if (requestResult.ErrorString != null && requestResult.ErrorString.Equals("Response is null."))
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                ArrayList languages = extractor.GetDeviceSupportedLanguage(this.Logger);
                                parameters = languages.Cast<string>().ToList().ToArray();
                            }
                        }
                        break;
                    case 60528:
                        {
                            // "Keyword 6" to "Keyword 8" are removed in every mode. For 60551 the
                            // OCR check that follows applies only on the properties page.
                            List<string> keywords = parameters.ToList();
                            keywords.Remove("Keyword 6");
                            keywords.Remove("Keyword 7");
                            keywords.Remove("Keyword 8");
                            parameters = keywords.ToArray();
                            break;
                        }
                    case 60551:
                        {
                            List<string> keywords = parameters.ToList();
                            keywords.Remove("Keyword 6");
                            keywords.Remove("Keyword 7");
                            keywords.Remove("Keyword 8");
                            parameters = keywords.ToArray();
                            if (isDevicePropertiesPage)
                            {
                                bool? isOcrInstalled = extractor.GetIsOCRFirmwareInstalled();
                                if (!deviceInformation.IsPdfSearchable && isOcrInstalled != true)
                                {
                                    commonProperty = null;
                                }
                            }
                            break;
                        }
                    case 5085: case 31002: case 31007: case 31008: case 31014: case 31015: case 31019: case 31021: case 60171:
                        if (isDevicePropertiesPage)
                        {
                            // Requires a successful query and a Gdi4 device. A failed query also
                            // hides the property.
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (!(requestResult is ErrorResult))
                            {
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                if (generation != DeviceGeneration.Gdi4)
                                {
                                    commonProperty = null;
                                }
                            }
                            else
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 5086:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (!(requestResult is ErrorResult))
                            {
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                if (generation != DeviceGeneration.Gdi4)
                                {
                                    commonProperty = null;
                                }
                                else if (!controllerProperty.ReadOnly)
                                {
                                    RequestResult limitResult = extractor.GetRequestResult(31011);
                                    if (!(limitResult is ErrorResult))
                                    {
                                        List<string> values = new List<string>();
                                        if (parameters.Length > 0)
                                        {
                                            values.Add(parameters[0]);
                                            values.Add(limitResult.IntegerValue.ToString());
                                        }
                                        parameters = values.ToArray();
                                    }
                                }
                            }
                            else
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 60040: case 60041: case 60046: case 60047: case 60048: case 60049:
                        if (isDevicePropertiesPage && extractor.GetDataSanitizationStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60013:
                    case 60016:
                        if (isDevicePropertiesPage && extractor.GetRemotePanelStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60015:
                        if (isDevicePropertiesPage)
                        {
                            // The break leaves the whole switch, skipping the "Administrator only"
                            // filter.
                            if (extractor.GetRemotePanelStatus() != true)
                            {
                                commonProperty = null;
                                break;
                            }

                            string value = extractor.GetStringValue(60010);
                            // "Administrator only" is removed while property 60010 reads "Off".
                            if (value != null && value.Equals("Off") && parameters != null && parameters.Contains("Administrator only"))
                            {
                                List<string> values = parameters.ToList();
                                values.Remove("Administrator only");
                                parameters = values.ToArray();
                            }
                        }
                        break;
                    case 5034:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                // Choices come from the tray list of property 5457. "Folding Tray"
                                // is removed, and "Rear Tray" is kept only if the device's own
                                // parameters offer it. A null tray list keeps the original
                                // parameters.
                                ArrayList trays = extractor.GetArrayListValue(5457, this.Logger);
                                if (trays != null)
                                {
                                    if (trays.Contains("Folding Tray"))
                                    {
                                        trays.Remove("Folding Tray");
                                    }
                                    if (trays.Contains("Rear Tray") && !parameters.Contains("Rear Tray"))
                                    {
                                        trays.Remove("Rear Tray");
                                    }
                                    parameters = trays.Cast<string>().ToList().ToArray();
                                }
                            }
                        }
                        break;
                    case 5459:
                    case 20300:
                        if (isDevicePropertiesPage)
                        {
                            string finisherStatus = extractor.GetFinisherAttachedStatusValue();
                            // A null finisher status is treated like "No" and hides these
                            // properties.
                            if (finisherStatus == null || finisherStatus.Equals("No"))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 6751:
                        {
                            // Outside the properties page the list is passed through unchanged. On
                            // the page, i-FAX choices need fax firmware and i-FAX activation, and
                            // "Cloud" needs cloud agent mode.
                            List<string> destinations = parameters.ToList();
                            if (isDevicePropertiesPage)
                            {
                                if (!deviceInformation.HasFaxFirmware() || extractor.GetIsIFaxActivated() != true)
                                {
                                    destinations.Remove("i-FAX (Via server - On)");
                                    destinations.Remove("i-FAX (Via server - Off)");
                                }
                                if (destinations.Contains("Cloud") && extractor.GetCloudAgentMode() != true)
                                {
                                    destinations.Remove("Cloud");
                                }
                            }
                            parameters = destinations.ToArray();
                            break;
                        }
                    case 6106:
                        {
                            List<string> formats = parameters.ToList();
                            // Office formats are offered only on devices with searchable PDF, and
                            // only the properties page filters them.
                            if (isDevicePropertiesPage && !deviceInformation.IsPdfSearchable)
                            {
                                formats.Remove("Word");
                                formats.Remove("Excel");
                                formats.Remove("PowerPoint");
                            }
                            parameters = formats.ToArray();
                            break;
                        }
                    case 615101:
                    case 615102:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetFaxLineResult();
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else if (commonProperty.Id == 615102 && requestResult != null && (requestResult.VectorValue == null || requestResult.VectorValue.Count < 2))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 615301:
                    case 615302:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetLocalFaxNumberResult();
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                if (commonProperty.Id == 615302 && requestResult != null && (requestResult.VectorValue == null || requestResult.VectorValue.Count < 2))
                                {
                                    commonProperty = null;
                                }
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                                {
                                    commonProperty = null;
                                }
                            }
                        }
                        break;
                    case 615401:
                    case 615402:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetLocalFaxNameResult();
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else if (commonProperty.Id == 615402 && requestResult != null && (requestResult.VectorValue == null || requestResult.VectorValue.Count < 2))
                            {
                                commonProperty = null;
                            }
                        }
                        else if (commonProperty.Id == 615402 && controllerProperty.LogicType == 1)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 621901:
                    case 621902:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetLocalFaxSubnameResult();
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else if (commonProperty.Id == 621902 && requestResult != null && (requestResult.VectorValue == null || requestResult.VectorValue.Count < 2))
                            {
                                commonProperty = null;
                            }
                        }
                        else if (!LocaleChecker.IsSubnameAvailable)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 623401:
                    case 623402:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetNumberDisplayResult();
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else if (commonProperty.Id == 623402 && requestResult != null && (requestResult.VectorValue == null || requestResult.VectorValue.Count < 2))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 623501:
                    case 623502:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetTxStartSpeedResult();
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else if (commonProperty.Id == 623502 && requestResult != null && (requestResult.VectorValue == null || requestResult.VectorValue.Count < 2))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 623601:
                    case 623602:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRxStartSpeedResult();
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else if (commonProperty.Id == 623602 && requestResult != null && (requestResult.VectorValue == null || requestResult.VectorValue.Count < 2))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 623701:
                    case 623702:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetEcmTxResult();
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else if (commonProperty.Id == 623702 && requestResult != null && (requestResult.VectorValue == null || requestResult.VectorValue.Count < 2))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 623801:
                    case 623802:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetEcmRxResult();
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else if (commonProperty.Id == 623802 && requestResult != null && (requestResult.VectorValue == null || requestResult.VectorValue.Count < 2))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 6170:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                // Hidden on Gdi5 and Gdi1 devices after a successful query.
                                if (generation == DeviceGeneration.Gdi5 || generation == DeviceGeneration.Gdi1)
                                {
                                    commonProperty = null;
                                }
                            }
                        }
                        break;
                    case FaxOutputStack1:
                    case FaxOutputStack2:
                        {
                            ArrayList outputDestinations = null;
                            List<string> outputs = new List<string>();
                            if (isDevicePropertiesPage)
                            {
                                requestResult = extractor.GetFaxOutputStackResult();
                                if (requestResult is ErrorResult)
                                {
                                    commonProperty = null;
                                }
                                else
                                {
                                    // Each output stack checks its own fax firmware string, so a
                                    // device with only FaxFirmware1 shows stack 1 and hides stack
                                    // 2.
                                    bool hasFaxFirmware = commonProperty.Id == FaxOutputStack1
                                        ? !string.IsNullOrEmpty(deviceInformation.FaxFirmware1)
                                        : !string.IsNullOrEmpty(deviceInformation.FaxFirmware2);
                                    if (!hasFaxFirmware)
                                    {
                                        commonProperty = null;
                                    }
                                    else
                                    {
                                        outputDestinations = extractor.GetFaxOutputDestinationList(this.Logger);
                                        if (outputDestinations != null)
                                        {
                                            outputs = outputDestinations.Cast<string>().ToList();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Outside the properties page the choices come from value 2104660.
                                // If nothing is found the list becomes empty, not null.
                                outputDestinations = extractor.GetArrayListValue(2104660, this.Logger);
                                if (outputDestinations != null)
                                {
                                    outputs = outputDestinations.Cast<string>().ToList();
                                }
                            }
                            parameters = outputs.ToArray();
                            break;
                        }
                    case 6207:
                    case 6208:
                    case 6209:
                        if (isDevicePropertiesPage)
                        {
                            // Same fax rule as elsewhere, but the generation is asked as a Gdi3
                            // yes-or-no rather than compared with GetDeviceGeneration.
                            bool isGdi3 = extractor.GetIsDeviceGenerationGDI3(deviceInformation.ModelName, this.Logger).Value;
                            if ((!isGdi3 && !deviceInformation.HasFaxFirmware()) || (isGdi3 && !deviceInformation.IsFaxSupported))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 6179: case 617901: case 617902: case 617903: case 617904: case 617905: case 617906: case 617907:
                    case 617908: case 617909: case 617910: case 617911: case 617912: case 617913: case 617914: case 617915:
                    case 617916: case 617917: case 617918: case 617919: case 617920:
                        if (isDevicePropertiesPage)
                        {
                            bool isGdi3 = extractor.GetIsDeviceGenerationGDI3(deviceInformation.ModelName, this.Logger).Value;
                            // Passes the fax rule (firmware on non-Gdi3, IsFaxSupported on Gdi3)
                            // and also needs GetIsFaxBasicEncryptionKeySupported to return true.
                            bool isEncryptionSupported = (isGdi3 || deviceInformation.HasFaxFirmware())
                                && (!isGdi3 || deviceInformation.IsFaxSupported)
                                && extractor.GetIsFaxBasicEncryptionKeySupported() == true;
                            if (!isEncryptionSupported)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 620701: case 620702: case 620703: case 620704: case 620705:
                    case 620706: case 620707: case 620708: case 620709: case 620710:
                        faxPermitParams = extractor.GetFaxMaxPermitParam(this.Logger);
                        // The permit list must have exactly two entries. The first is the maximum
                        // number of permitted numbers. Entries 1–10 need at least 10, 11–25 need
                        // 25, and 26–50 need 50. Example: a maximum of 25 shows 620701–620725 and
                        // hides 620726–620750. This applies in every mode, with the fax rule added
                        // on the properties page.
                        if (faxPermitParams == null || faxPermitParams.Count != 2 || !int.TryParse((string)faxPermitParams[0], out permitCount) || permitCount < 10)
                        {
                            commonProperty = null;
                        }
                        else if (isDevicePropertiesPage)
                        {
                            generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                            if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 620711: case 620712: case 620713: case 620714: case 620715: case 620716: case 620717: case 620718:
                    case 620719: case 620720: case 620721: case 620722: case 620723: case 620724: case 620725:
                        faxPermitParams = extractor.GetFaxMaxPermitParam(this.Logger);
                        if (faxPermitParams == null || faxPermitParams.Count != 2 || !int.TryParse((string)faxPermitParams[0], out permitCount) || permitCount < 25)
                        {
                            commonProperty = null;
                        }
                        else if (isDevicePropertiesPage)
                        {
                            generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                            if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 620726: case 620727: case 620728: case 620729: case 620730: case 620731: case 620732: case 620733:
                    case 620734: case 620735: case 620736: case 620737: case 620738: case 620739: case 620740: case 620741:
                    case 620742: case 620743: case 620744: case 620745: case 620746: case 620747: case 620748: case 620749:
                    case 620750:
                        faxPermitParams = extractor.GetFaxMaxPermitParam(this.Logger);
                        if (faxPermitParams == null || faxPermitParams.Count != 2 || !int.TryParse((string)faxPermitParams[0], out permitCount) || permitCount < 50)
                        {
                            commonProperty = null;
                        }
                        else if (isDevicePropertiesPage)
                        {
                            generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                            if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 620801: case 620802: case 620803: case 620804: case 620805:
                        faxPermitParams = extractor.GetFaxMaxPermitParam(this.Logger);
                        // Domain entries use the second list value with thresholds 5, 10 and 25
                        // for 620801–05, 06–10 and 11–25.
                        if (faxPermitParams == null || faxPermitParams.Count != 2 || !int.TryParse((string)faxPermitParams[1], out permitDomainCount) || permitDomainCount < 5)
                        {
                            commonProperty = null;
                        }
                        else if (isDevicePropertiesPage)
                        {
                            generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                            if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 620806: case 620807: case 620808: case 620809: case 620810:
                        faxPermitParams = extractor.GetFaxMaxPermitParam(this.Logger);
                        if (faxPermitParams == null || faxPermitParams.Count != 2 || !int.TryParse((string)faxPermitParams[1], out permitDomainCount) || permitDomainCount < 10)
                        {
                            commonProperty = null;
                        }
                        else if (isDevicePropertiesPage)
                        {
                            generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                            if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 620811: case 620812: case 620813: case 620814: case 620815: case 620816: case 620817: case 620818:
                    case 620819: case 620820: case 620821: case 620822: case 620823: case 620824: case 620825:
                        faxPermitParams = extractor.GetFaxMaxPermitParam(this.Logger);
                        if (faxPermitParams == null || faxPermitParams.Count != 2 || !int.TryParse((string)faxPermitParams[1], out permitDomainCount) || permitDomainCount < 25)
                        {
                            commonProperty = null;
                        }
                        else if (isDevicePropertiesPage)
                        {
                            generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                            if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 620901: case 620902: case 620903: case 620904: case 620905:
                    case 620906: case 620907: case 620908: case 620909: case 620910:
                        faxRejectParams = extractor.GetFaxMaxRejectParam(this.Logger);
                        // The reject list only needs at least one entry. Its first value is the
                        // maximum number of rejected numbers, checked against 10, 25 and 50 like
                        // the permit list.
                        if (faxRejectParams == null || faxRejectParams.Count == 0 || !int.TryParse((string)faxRejectParams[0], out rejectCount) || rejectCount < 10)
                        {
                            commonProperty = null;
                        }
                        else if (isDevicePropertiesPage)
                        {
                            generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                            if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 620911: case 620912: case 620913: case 620914: case 620915: case 620916: case 620917: case 620918:
                    case 620919: case 620920: case 620921: case 620922: case 620923: case 620924: case 620925:
                        faxRejectParams = extractor.GetFaxMaxRejectParam(this.Logger);
                        if (faxRejectParams == null || faxRejectParams.Count == 0 || !int.TryParse((string)faxRejectParams[0], out rejectCount) || rejectCount < 25)
                        {
                            commonProperty = null;
                        }
                        else if (isDevicePropertiesPage)
                        {
                            generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                            if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 620926: case 620927: case 620928: case 620929: case 620930: case 620931: case 620932: case 620933:
                    case 620934: case 620935: case 620936: case 620937: case 620938: case 620939: case 620940: case 620941:
                    case 620942: case 620943: case 620944: case 620945: case 620946: case 620947: case 620948: case 620949:
                    case 620950:
                        faxRejectParams = extractor.GetFaxMaxRejectParam(this.Logger);
                        if (faxRejectParams == null || faxRejectParams.Count == 0 || !int.TryParse((string)faxRejectParams[0], out rejectCount) || rejectCount < 50)
                        {
                            commonProperty = null;
                        }
                        else if (isDevicePropertiesPage)
                        {
                            generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                            if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 5032: case 5060: case 5164: case 10205: case 10470: case 30408: case 31311: case 60008: case 60011:
                    case 60034: case 60037: case 60052: case 60059: case 60124: case 60282: case 60286: case 60303: case 60314:
                    case 60315: case 60316: case 60382: case 60441: case 60713: case 60714: case 60715: case 60732: case 60733:
                    case 60734:
                        if (isDevicePropertiesPage)
                        {
                            // These properties are kept on the properties page only when the
                            // device answers their query without error.
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 60416:
                    case 60421:
                        if (isDevicePropertiesPage)
                        {
                            if (!deviceInformation.HasFaxFirmware() || extractor.GetIsIFaxActivated() != true)
                            {
                                commonProperty = null;
                                break;
                            }

                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 60397: case 60398: case 60399: case 60401: case 60502: case 60503: case 60505:
                        // Only an explicit false from GetIsOAuth2Supported hides these. A null
                        // answer keeps them.
                        if (isDevicePropertiesPage && extractor.GetIsOAuth2Supported() == false)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60400:
                    case 60504:
                        if (isDevicePropertiesPage)
                        {
                            if (extractor.GetIsOAuth2Supported() == false)
                            {
                                commonProperty = null;
                            }
                            else if (this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                            {
                                parameters = new[] { "OCSP" };
                            }
                        }
                        break;
                    case 1046901:
                        // Each of these child properties is hidden when the query of its parent
                        // (10469, 60007 or 60010) fails.
                        if (isDevicePropertiesPage && extractor.GetRequestResult(10469) is ErrorResult)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 6000701:
                        if (isDevicePropertiesPage && extractor.GetRequestResult(60007) is ErrorResult)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 6001001:
                        if (isDevicePropertiesPage && extractor.GetRequestResult(60010) is ErrorResult)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 6003301:
                        if (isDevicePropertiesPage && extractor.GetRestProtocolStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 6003601:
                        if (isDevicePropertiesPage && extractor.GetRestOverTLSProtocolStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60033:
                        // Unlike 6003301 and 6003601, the REST properties themselves are hidden
                        // outside the properties page too.
                        if (!isDevicePropertiesPage || extractor.GetRestProtocolStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60036:
                        if (!isDevicePropertiesPage || extractor.GetRestOverTLSProtocolStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 10469:
                    case 60007:
                    case 60010:
                        // Outside the properties page these properties are hidden. On it they need
                        // a successful query.
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                        }
                        else
                        {
                            commonProperty = null;
                        }
                        break;
                    case 6160:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                                {
                                    commonProperty = null;
                                }
                                else
                                {
                                    // When property 6161 cannot be read, "Auto(DRD)" is removed
                                    // from the choices.
                                    requestResult = extractor.GetRequestResult(6161);
                                    if (requestResult is ErrorResult && parameters.Contains("Auto(DRD)"))
                                    {
                                        List<string> values = parameters.ToList();
                                        values.Remove("Auto(DRD)");
                                        parameters = values.ToArray();
                                    }
                                }
                            }
                        }
                        break;
                    case 6169:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                                {
                                    commonProperty = null;
                                }
                                else
                                {
                                    // Removes key number n when entry n-1 of property 6179's
                                    // vector is empty, checking entries 0–19. Example: an empty
                                    // entry at index 2 removes "3". If the 6179 query fails, no
                                    // key is removed.
                                    requestResult = extractor.GetRequestResult(6179);
                                    if (!(requestResult is ErrorResult))
                                    {
                                        List<string> keys = parameters.ToList();
                                        for (int index = 0; index < 20; index++)
                                        {
                                            if (requestResult.VectorValue[index].Equals(""))
                                            {
                                                int keyNumber = index + 1;
                                                keys.Remove(keyNumber.ToString());
                                            }
                                        }
                                        parameters = keys.ToArray();
                                    }
                                }
                            }
                        }
                        break;
                    case 30800:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                RequestResult externalAddressBookResult = extractor.GetExternalAddressBook();
                                if (externalAddressBookResult != null && !(externalAddressBookResult is ErrorResult))
                                {
                                    // The enabled flags and names are passed to
                                    // ExternalAddressBookMapper as two lists in the same order, so
                                    // index i in both refers to the same book.
                                    ArrayList states = new ArrayList();
                                    ArrayList names = new ArrayList();
                                    foreach (ExtAddressBook externalAddressBook in externalAddressBookResult.VectorValue)
                                    {
                                        if (externalAddressBook.Enable == true)
                                        {
                                            states.Add("ON");
                                        }
                                        else
                                        {
                                            states.Add("OFF");
                                        }
                                        names.Add(externalAddressBook.AddressBookName);
                                    }

                                    var mapper = new ExternalAddressBookMapper(states, names);
                                    List<string> addressBooks = new List<string>();
                                    if (parameters.Contains(MachineAddressBook))
                                    {
                                        addressBooks.Add(MachineAddressBook);
                                    }
                                    if (parameters.Contains(DepartmentalAddressBook))
                                    {
                                        addressBooks.Add(DepartmentalAddressBook);
                                    }
                                    if (mapper.GetEnabledExternalAddressBookOriginalNames().Count > 0)
                                    {
                                        addressBooks.AddRange(mapper.GetEnabledExternalAddressBookOriginalNames());
                                    }
                                    // At least two books must be selectable. Example: only
                                    // "Machine address book" plus no enabled external books hides
                                    // 30800. If the external address book query fails, the
                                    // parameters are left unchanged.
                                    if (addressBooks.Count >= 2)
                                    {
                                        parameters = addressBooks.ToArray();
                                    }
                                    else
                                    {
                                        commonProperty = null;
                                    }
                                }
                            }
                        }
                        break;
                    case 5139:
                        if (isDevicePropertiesPage)
                        {
                            RequestResult externalAddressBookResult = extractor.GetExternalAddressBook();
                            bool isAnyEnabled = false;
                            // "Ext Address Book" is removed when the external address book query
                            // fails or when no book is enabled. A null result or a null vector
                            // leaves the list unchanged.
                            if (externalAddressBookResult is ErrorResult)
                            {
                                if (parameters.Contains("Ext Address Book"))
                                {
                                    List<string> values = parameters.ToList();
                                    values.Remove("Ext Address Book");
                                    parameters = values.ToArray();
                                }
                            }
                            else if (externalAddressBookResult != null && externalAddressBookResult.VectorValue != null)
                            {
                                foreach (object externalAddressBook in externalAddressBookResult.VectorValue)
                                {
                                    if (((ExtAddressBook)externalAddressBook).Enable == true)
                                    {
                                        isAnyEnabled = true;
                                        break;
                                    }
                                }
                                if (!isAnyEnabled && parameters.Contains("Ext Address Book"))
                                {
                                    List<string> values = parameters.ToList();
                                    values.Remove("Ext Address Book");
                                    parameters = values.ToArray();
                                }
                            }
                        }
                        break;
                    case 20114:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (!(requestResult is ErrorResult))
                            {
                                // Same shape as 5086. The choices become the first device value
                                // plus the limit from property 60288.
                                RequestResult limitResult = extractor.GetRequestResult(60288);
                                if (!(limitResult is ErrorResult))
                                {
                                    List<string> values = new List<string>();
                                    if (parameters.Length > 0)
                                    {
                                        values.Add(parameters[0]);
                                        values.Add(limitResult.IntegerValue.ToString());
                                    }
                                    parameters = values.ToArray();
                                }
                            }
                            else
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 10230:
                    case 10232:
                        // Shown only on the properties page with ThinPrint reported as true.
                        if (!isDevicePropertiesPage || extractor.GetThinPrintStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 10041401: case 10041402: case 10041403: case 10041404: case 10041405:
                    case 10041406: case 10041407: case 10041408: case 10041409: case 10041410:
                    case 10051401: case 10051402: case 10051403: case 10051404: case 10051405:
                    case 10051406: case 10051407: case 10051408: case 10051409: case 10051410:
                        if (isDevicePropertiesPage && parameters != null)
                        {
                            // Each protocol is removed when its feature is not reported as true.
                            // Protocols not named here pass through unchanged.
                            List<string> protocols = parameters.ToList();
                            if (extractor.GetThinPrintStatus() != true)
                            {
                                protocols.Remove("ThinPrint");
                            }
                            if (extractor.GetRestProtocolStatus() != true)
                            {
                                protocols.Remove("REST");
                            }
                            if (extractor.GetRestOverTLSProtocolStatus() != true)
                            {
                                protocols.Remove("REST_SSL");
                            }
                            parameters = protocols.ToArray();
                        }
                        break;
                    case 10231:
                    case 1023001:
                    case 1023201:
                        if (isDevicePropertiesPage && extractor.GetThinPrintStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 10670:
                    case 10671:
                        if (isDevicePropertiesPage)
                        {
                            if (extractor.GetThinPrintStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (extractor.GetAttachedWiFiCardStatus() != true)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 10161: case 10162: case 10163: case 10164: case 10165: case 10166: case 10167: case 10168: case 10169:
                        // These properties are shown only when the external address book query
                        // fails, in every mode. 10300 below uses the opposite rule.
                        if (!(extractor.GetExternalAddressBook() is ErrorResult))
                        {
                            commonProperty = null;
                        }
                        break;
                    case 10300:
                        if (extractor.GetExternalAddressBook() is ErrorResult)
                        {
                            if (isDevicePropertiesPage)
                            {
                                bool? isMaskPassword = extractor.GetKerberosNetworkAuth(this.Logger);
                                // As in grid cases 10326 and 10425, the list is cut to its first
                                // value unless GetKerberosNetworkAuth returns true.
                                if (!isMaskPassword.GetValueOrDefault() && parameters != null && parameters.Length > 0)
                                {
                                    parameters = new[] { parameters[0] };
                                }
                            }
                        }
                        else
                        {
                            commonProperty = null;
                        }
                        break;
                    case 10318:
                        if (isDevicePropertiesPage)
                        {
                            bool? isMaskPassword = extractor.GetKerberosNetworkAuth(this.Logger);
                            if (!isMaskPassword.GetValueOrDefault() && parameters != null && parameters.Length > 0)
                            {
                                parameters = new[] { parameters[0] };
                            }
                        }
                        break;
                    case 60313:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult || extractor.GetInstalledHDDStatus() != true)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 60294: case 60295: case 60296: case 60299: case 60300: case 60369:
                        if (isDevicePropertiesPage && extractor.GetInstalledHDDStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60277:
                        if (isDevicePropertiesPage && (extractor.GetIsSMIMEEnabled() != true || extractor.GetInstalledHDDStatus() != true))
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60278:
                        if (isDevicePropertiesPage)
                        {
                            // Requires S/MIME enabled, property 60271 set to exactly "Select at
                            // sending", and an HDD installed.
                            bool isSelectable = extractor.GetIsSMIMEEnabled() == true
                                && extractor.GetStringValue(60271).Equals("Select at sending")
                                && extractor.GetInstalledHDDStatus() == true;
                            if (!isSelectable)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 60268:
                        // Hidden outside the properties page. On it, models in VirgoMFPs also need
                        // an HDD.
                        if (!isDevicePropertiesPage
                            || (DeviceModelList.VirgoMFPs.Contains(deviceInformation.ModelName) && extractor.GetInstalledHDDStatus() != true))
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60269: case 60270: case 60271: case 60272: case 60274: case 6026801:
                        if (isDevicePropertiesPage && DeviceModelList.VirgoMFPs.Contains(deviceInformation.ModelName) && extractor.GetInstalledHDDStatus() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60273:
                    case 60275:
                        if (isDevicePropertiesPage)
                        {
                            if (DeviceModelList.VirgoMFPs.Contains(deviceInformation.ModelName) && extractor.GetInstalledHDDStatus() != true)
                            {
                                commonProperty = null;
                                break;
                            }
                            // After the Virgo HDD check, these properties get the usual OCSP
                            // narrowing.
                            if (this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                            {
                                parameters = new[] { "OCSP" };
                            }
                        }
                        break;
                    case 60276:
                        if (isDevicePropertiesPage)
                        {
                            if (DeviceModelList.VirgoMFPs.Contains(deviceInformation.ModelName) && extractor.GetInstalledHDDStatus() != true)
                            {
                                commonProperty = null;
                                break;
                            }
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                        }
                        break;
                    case 60301:
                        if (isDevicePropertiesPage)
                        {
                            if (extractor.GetInstalledHDDStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                            {
                                parameters = new[] { "OCSP" };
                            }
                        }
                        break;
                    case 60415:
                        if (isDevicePropertiesPage)
                        {
                            if (!deviceInformation.HasFaxFirmware() || extractor.GetIsIFaxActivated() != true)
                            {
                                commonProperty = null;
                                break;
                            }
                            if (extractor.GetInstalledHDDStatus() != true)
                            {
                                commonProperty = null;
                            }
                            else if (this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, CertificateVerificationProperties[commonProperty.Id]))
                            {
                                parameters = new[] { "OCSP" };
                            }
                        }
                        break;
                    case 60097: case 60098: case 60099: case 60100: case 60101: case 60102: case 60103: case 60104:
                    case 60129: case 6012901: case 6012902:
                        // These properties are hidden, not narrowed, when the
                        // certificate-verification check for property 60386 returns true.
                        if (isDevicePropertiesPage && this.IsCertificateVerificationMachineInternalInfoListExisting(extractor, 60386))
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60307:
                    case 60308:
                    case 60309:
                        // A null answer from GetIsMKPresetValuesZero counts as false and keeps the
                        // properties.
                        if (isDevicePropertiesPage && extractor.GetIsMKPresetValuesZero(this.Logger).GetValueOrDefault())
                        {
                            commonProperty = null;
                        }
                        break;
                    case 5033:
                        if (isDevicePropertiesPage)
                        {
                            ArrayList inputTrayNames = extractor.GetInputTrayNames();
                            // Removes every tray not named by the device's input tray list. A null
                            // list or null parameters leave the choices unchanged.
                            if (inputTrayNames != null && parameters != null)
                            {
                                List<string> trays = parameters.ToList();
                                trays.RemoveAll(tray => !inputTrayNames.Contains(tray));
                                parameters = trays.ToArray();
                            }
                        }
                        break;
                    case 30319:
                    case 30320:
                    case 30321:
                        if (parameters != null)
                        {
                            // On the properties page the choices are rebuilt from the home
                            // functions. Entries the device does not list are dropped, missing
                            // names are appended and "None" is placed first. Each function with a
                            // non-empty id gets a subproperty valued Type_Id. Panel program and
                            // application names are removed in every mode.
                            List<string> functions = parameters.ToList();
                            if (isDevicePropertiesPage)
                            {
                                FunctionalityItemCollection homeFunctions = extractor.GetHomeFunctionNames();
                                if (homeFunctions != null)
                                {
                                    List<string> homeFunctionNames = homeFunctions.Select(item => item.Name).ToList();
                                    functions.RemoveAll(function => !homeFunctionNames.Contains(function));
                                    foreach (string homeFunctionName in homeFunctionNames.Except(functions))
                                    {
                                        functions.Add(homeFunctionName);
                                    }
                                    functions.Insert(0, "None");
                                    subproperties = new Dictionary<string, string[]>();
                                    homeFunctions.ForEach(item =>
                                    {
                                        if (item.Id != null && !item.Id.Equals(string.Empty))
                                        {
                                            subproperties.Add(item.Name, new[] { item.Type.ToString() + "_" + item.Id });
                                        }
                                    });
                                }
                                // The device's "Polling box" name is replaced by "FAX polling box"
                                // so the fax removals below match it.
                                int pollingBoxIndex = functions.FindIndex(function => function.Equals(PollingBox));
                                if (pollingBoxIndex > -1)
                                {
                                    functions[pollingBoxIndex] = FaxPollingBox;
                                }
                                if (extractor.GetInstalledFaxboardStatus() != true)
                                {
                                    functions.Remove(Fax);
                                    functions.Remove(FaxBox);
                                    functions.Remove(FaxPollingBox);
                                    functions.Remove(FaxMemoryRxBox);
                                }
                                else if (!extractor.GetFaxMemoryRxStatus())
                                {
                                    functions.Remove(FaxMemoryRxBox);
                                }
                            }
                            functions.RemoveAll(function => function == "Panel program name" || function == "Application name");
                            parameters = functions.ToArray();
                        }
                        break;
                    case 2020201:
                        // Tray group 1 is hidden when GetMaxGroupSettings reports zero. Otherwise
                        // its tray list is filtered.
                        if (extractor.GetMaxGroupSettings() == 0)
                        {
                            commonProperty = null;
                        }
                        else
                        {
                            this.FilterInputTrayParameters(ref commonProperty, isDevicePropertiesPage, extractor, ref parameters);
                        }
                        break;
                    case 2020202:
                        {
                            int maxGroupSettings = extractor.GetMaxGroupSettings();
                            // Group 2 is hidden for a maximum of exactly 1 and group 3 for a
                            // maximum of 1 or 2. A maximum of zero or less skips these tests and
                            // only filters the trays. Example: a maximum of 2 keeps groups 1 and 2
                            // and hides group 3.
                            if (maxGroupSettings > 0 && maxGroupSettings <= 1)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                this.FilterInputTrayParameters(ref commonProperty, isDevicePropertiesPage, extractor, ref parameters);
                            }
                            break;
                        }
                    case 2020203:
                        {
                            int maxGroupSettings = extractor.GetMaxGroupSettings();
                            if (maxGroupSettings > 0 && maxGroupSettings <= 2)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                this.FilterInputTrayParameters(ref commonProperty, isDevicePropertiesPage, extractor, ref parameters);
                            }
                            break;
                        }
                    case 60126:
                        if (isDevicePropertiesPage)
                        {
                            requestResult = extractor.GetRequestResult(commonProperty.Id);
                            if (requestResult is ErrorResult)
                            {
                                commonProperty = null;
                            }
                            else
                            {
                                generation = extractor.GetDeviceGeneration(deviceInformation.ModelName, this.Logger);
                                if ((generation != DeviceGeneration.Gdi3 && !deviceInformation.HasFaxFirmware()) || (generation == DeviceGeneration.Gdi3 && !deviceInformation.IsFaxSupported))
                                {
                                    commonProperty = null;
                                }
                            }

                            if (commonProperty != null)
                            {
                                ArrayList inputTrayNames = extractor.GetInputTrayNames();
                                if (inputTrayNames != null && parameters != null)
                                {
                                    List<string> trays = parameters.ToList();
                                    trays.RemoveAll(tray => !inputTrayNames.Contains(tray));
                                    // For LogicType 3 or 2 trays are also filtered by capacity.
                                    // The first capacity entry is dropped before the rest are
                                    // matched to trays by index.
                                    if (controllerProperty.LogicType == 3 || controllerProperty.LogicType == 2)
                                    {
                                        ArrayList maxCapacities = extractor.GetInputMaxCapacity(this.Logger);
                                        maxCapacities.RemoveAt(0);
                                        ArrayList paperSizes = extractor.GetInputPaperSize(this.Logger);
                                        if (paperSizes == null)
                                        {
                                            paperSizes = extractor.GetInputPaperSizeNew(this.Logger);
                                        }
                                        if (controllerProperty.LogicType == 3)
                                        {
                                            string secureBrowsing = "";
                                            string[] secureBrowsingParameters = GetSupportedParameters(deviceController, 60194);
                                            if (secureBrowsingParameters != null && secureBrowsingParameters.Length > 0)
                                            {
                                                secureBrowsing = secureBrowsingParameters[0];
                                            }
                                            List<string> filteredTrays = new List<string>();
                                            for (int index = 0; index < trays.Count; index++)
                                            {
                                                string paperSize = paperSizes != null && paperSizes.Count > index ? (string)paperSizes[index] : string.Empty;
                                                int maxCapacity = (int)maxCapacities[index];
                                                // LogicType 3 keeps a tray whose paper size is one
                                                // of the two Auto sizes, or whose capacity is at
                                                // least 1500 while the first value of property 60194
                                                // is "No". Example: capacity 2000 with "No" is kept.
                                                if (paperSize == SecureBrowsingSize || paperSize == SecureBrowsingSizeMetric || (maxCapacity >= 1500 && secureBrowsing.Equals("No")))
                                                {
                                                    filteredTrays.Add(trays[index]);
                                                }
                                            }
                                            trays = filteredTrays;
                                        }
                                        else if (controllerProperty.LogicType == 2)
                                        {
                                            List<string> filteredTrays = new List<string>();
                                            for (int index = 0; index < trays.Count; index++)
                                            {
                                                // LogicType 2 keeps only trays with capacity below
                                                // 1500.
                                                if ((int)maxCapacities[index] < 1500)
                                                {
                                                    filteredTrays.Add(trays[index]);
                                                }
                                            }
                                            trays = filteredTrays;
                                        }
                                    }
                                    parameters = trays.ToArray();
                                }
                            }
                        }
                        break;
                    case 30327:
                    case 30328:
                    case 30329:
                    case 30330:
                        // Each menu item is removed when its feature is missing. Wi-Fi direct
                        // needs a card and Wi-Fi Direct enabled, the fax logs need a fax board,
                        // Message board needs the board set to "On", and User property is removed
                        // only when authentication mode is exactly "Off".
                        if (isDevicePropertiesPage && parameters != null)
                        {
                            List<string> items = parameters.ToList();
                            if (extractor.GetAttachedWiFiCardStatus() != true || extractor.GetIsWifiDirectEnabled() != true)
                            {
                                items.Remove("Wi-Fi direct");
                            }
                            if (extractor.GetInstalledFaxboardStatus() != true)
                            {
                                items.Remove("Incoming fax log");
                                items.Remove("Outgoing fax log");
                            }
                            if (extractor.GetMessageBoardValue() != "On")
                            {
                                items.Remove("Message board");
                            }
                            if (extractor.GetAuthenticationMode() == "Off")
                            {
                                items.Remove("User property");
                            }
                            parameters = items.ToArray();
                        }
                        break;
                    case 30300:
                        if (parameters != null)
                        {
                            List<string> functions = parameters.ToList();
                            if (isDevicePropertiesPage)
                            {
                                // Keeps only functions the device lists on the home screen, then
                                // removes unavailable ones. Job Box needs an HDD, RAM disk or SD
                                // card, and the fax entries need a fax board. The final list is
                                // also exposed as the FUNCTIONS subproperty.
                                FunctionalityItemCollection homeFunctions = extractor.GetHomeFunctionNames();
                                if (homeFunctions != null)
                                {
                                    List<string> homeFunctionNames = homeFunctions.Select(item => item.Name).ToList();
                                    functions.RemoveAll(function => !homeFunctionNames.Contains(function));
                                    if (extractor.GetInstalledHDDStatus() != true
                                        && extractor.GetRAMDiskAvailability() != true
                                        && extractor.GetSDCardAvailability() != true)
                                    {
                                        functions.Remove(JobBox);
                                    }
                                    if (extractor.GetInstalledFaxboardStatus() != true)
                                    {
                                        functions.Remove(Fax);
                                        functions.Remove(FaxBox);
                                        functions.Remove(PollingBox);
                                        functions.Remove(FaxMemoryRxBox);
                                    }
                                    else if (!extractor.GetFaxMemoryRxStatus())
                                    {
                                        functions.Remove(FaxMemoryRxBox);
                                    }
                                    parameters = functions.ToArray();
                                    subproperties = new Dictionary<string, string[]> { { "FUNCTIONS", parameters } };
                                }
                            }
                            else
                            {
                                // Outside the properties page the list keeps every device function
                                // except panel program and application names.
                                functions.RemoveAll(function => function.Equals("Panel program name") || function.Equals("Application name"));
                                subproperties = new Dictionary<string, string[]> { { "FUNCTIONS", functions.ToArray() } };
                            }
                        }
                        break;
                    case 60330101:
                    case 60331101:
                    case 60332101:
                    case 60333101:
                        {
                            // The first five digits of the id name the size property. Example:
                            // 60330101 gives "60330", and its min and max property ids are then
                            // looked up in _sizeXYSupportedParamDictionary. If any lookup fails,
                            // no subproperties are built.
                            int sizePropertyId = int.Parse(commonProperty.Id.ToString().Substring(0, 5));
                            if (DevicePropertyList._sizeXYSupportedParamDictionary.TryGetValue(sizePropertyId, out Dictionary<string, int> sizeRange)
                                && sizeRange.TryGetValue("min", out int minPropertyId)
                                && sizeRange.TryGetValue("max", out int maxPropertyId))
                            {
                                subproperties = new Dictionary<string, string[]>();
                                string[] minSize = GetSupportedParameters(deviceController, minPropertyId);
                                string[] maxSize = GetSupportedParameters(deviceController, maxPropertyId);
                                if (isDevicePropertiesPage)
                                {
                                    string unit = extractor.GetUnitOfMeasurement();
                                    subproperties.Add("UNIT", new[] { unit });
                                    if (minSize != null && minSize.Length > 0)
                                    {
                                        decimal minValue = measurementConverter.FromBe2Ui(unit, minSize[0]);
                                        subproperties.Add("DEFAULT_MIN", new[] { minValue.ToString(CultureInfo.InvariantCulture) });
                                    }
                                    if (maxSize != null && maxSize.Length > 0)
                                    {
                                        decimal maxValue = measurementConverter.FromBe2Ui(unit, maxSize[0]);
                                        subproperties.Add("DEFAULT_MAX", new[] { maxValue.ToString(CultureInfo.InvariantCulture) });
                                    }
                                }
                                else
                                {
                                    if (minSize != null && minSize.Length > 0)
                                    {
                                        subproperties.Add("DEFAULT_MIN", minSize);
                                    }
                                    if (maxSize != null && maxSize.Length > 0)
                                    {
                                        subproperties.Add("DEFAULT_MAX", maxSize);
                                    }
                                }
                            }
                            break;
                        }
                    case 60328202: case 60328303: case 60328404: case 60329202: case 60329303: case 60329404:
                        {
                            // Hidden when the custom paper setting has exactly one enabled flag.
                            // The ...1 size properties in the next case also get the min and max
                            // subproperties when shown.
                            CustomPaperOriginalSetting customPaperSetting = extractor.GetCustomPaperSizeValues();
                            if (customPaperSetting != null && customPaperSetting.enabledList.Count == 1)
                            {
                                commonProperty = null;
                            }
                            break;
                        }
                    case 60330202: case 60330303: case 60330404: case 60331202: case 60331303: case 60331404:
                    case 60332202: case 60332303: case 60332404: case 60333202: case 60333303: case 60333404:
                        {
                            CustomPaperOriginalSetting customPaperSetting = extractor.GetCustomPaperSizeValues();
                            if (customPaperSetting != null && customPaperSetting.enabledList.Count == 1)
                            {
                                commonProperty = null;
                            }
                            if (commonProperty != null)
                            {
                                int sizePropertyId = int.Parse(commonProperty.Id.ToString().Substring(0, 5));
                                if (DevicePropertyList._sizeXYSupportedParamDictionary.TryGetValue(sizePropertyId, out Dictionary<string, int> sizeRange)
                                    && sizeRange.TryGetValue("min", out int minPropertyId)
                                    && sizeRange.TryGetValue("max", out int maxPropertyId))
                                {
                                    subproperties = new Dictionary<string, string[]>();
                                    string[] minSize = GetSupportedParameters(deviceController, minPropertyId);
                                    string[] maxSize = GetSupportedParameters(deviceController, maxPropertyId);
                                    if (isDevicePropertiesPage)
                                    {
                                        string unit = extractor.GetUnitOfMeasurement();
                                        subproperties.Add("UNIT", new[] { unit });
                                        if (minSize != null && minSize.Length > 0)
                                        {
                                            decimal minValue = measurementConverter.FromBe2Ui(unit, minSize[0]);
                                            subproperties.Add("DEFAULT_MIN", new[] { minValue.ToString(CultureInfo.InvariantCulture) });
                                        }
                                        if (maxSize != null && maxSize.Length > 0)
                                        {
                                            decimal maxValue = measurementConverter.FromBe2Ui(unit, maxSize[0]);
                                            subproperties.Add("DEFAULT_MAX", new[] { maxValue.ToString(CultureInfo.InvariantCulture) });
                                        }
                                    }
                                    else
                                    {
                                        if (minSize != null && minSize.Length > 0)
                                        {
                                            subproperties.Add("DEFAULT_MIN", minSize);
                                        }
                                        if (maxSize != null && maxSize.Length > 0)
                                        {
                                            subproperties.Add("DEFAULT_MAX", maxSize);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case 60215:
                        if (!extractor.GetDataSecurityKitStatus().Value)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 10156:
                    case 10158:
                        if (!isDevicePropertiesPage)
                        {
                            // Outside the properties page, 10156 and 10158 are hidden when
                            // property 60363 exists and is writable. On the page they are hidden
                            // when the SNMPv3 password split is supported, the opposite of
                            // 60363–60366.
                            DeviceControllerPropertyInfo passwordProperty = deviceController.GetProperty(60363);
                            if (passwordProperty != null && !passwordProperty.ReadOnly)
                            {
                                commonProperty = null;
                            }
                        }
                        else if (extractor.GetIsSNMPv3AuthAndPrivacyPasswordSupported() == true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60363:
                    case 60364:
                    case 60365:
                    case 60366:
                        if (isDevicePropertiesPage && extractor.GetIsSNMPv3AuthAndPrivacyPasswordSupported() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60347: case 60348: case 60349: case 60350: case 60351: case 60353: case 6035701: case 6035702:
                        if (isDevicePropertiesPage && extractor.GetIsUniversalPrintSupported() == false)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60474:
                        // 60474 is hidden for authentication modes "Off" and "Local". 60473 and
                        // 60597 below are hidden only for "Off".
                        if (isDevicePropertiesPage && (extractor.GetAuthenticationMode() == "Off" || extractor.GetAuthenticationMode() == "Local"))
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60473:
                    case 60597:
                        if (isDevicePropertiesPage && extractor.GetAuthenticationMode() == "Off")
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60405: case 60406: case 60407: case 60408: case 60409: case 60410: case 60411: case 60412: case 60413:
                    case 60414: case 60418: case 60419: case 60438: case 60439: case 60440: case 60509: case 60510: case 60511:
                    case 60512: case 60514: case 60515: case 60516: case 60517: case 60518: case 60519: case 60520: case 60521:
                    case 6040501: case 6040502:
                        if (isDevicePropertiesPage && (!deviceInformation.HasFaxFirmware() || extractor.GetIsIFaxActivated() != true))
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60595:
                        if (isDevicePropertiesPage)
                        {
                            List<string> outputTypes = new List<string>();
                            // When the device reports default output types, they replace the
                            // choices. An empty or null list keeps the original parameters.
                            ArrayList supportedOutputTypes = extractor.GetSupportedDefaultOutputTypes();
                            if (supportedOutputTypes != null && supportedOutputTypes.Count > 0)
                            {
                                foreach (string outputType in supportedOutputTypes)
                                {
                                    outputTypes.Add(outputType);
                                }
                                parameters = outputTypes.ToArray();
                            }
                        }
                        break;
                    case 60545: case 60546: case 60547: case 60548: case 60549:
                        if (isDevicePropertiesPage)
                        {
                            IDictionary<int, string> registeredImages = extractor.GetRegisteredImages();
                            // Properties with a mapped image id get the registered image's name as
                            // a subproperty. If the image is not registered, the name entry is
                            // null.
                            if (DevicePropertyList._detectSensitivityRegisteredImageProperties.TryGetValue(commonProperty.Id, out int imageId))
                            {
                                subproperties = new Dictionary<string, string[]>();
                                registeredImages.TryGetValue(imageId, out string imageName);
                                subproperties.Add("REGISTERED_IMAGE_NAME", new[] { imageName });
                            }
                        }
                        break;
                    case 60650:
                        if (isDevicePropertiesPage && extractor.GetAttachedOptionInterfaceWiredInstalled() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60651: case 60652: case 60653: case 60654: case 60655: case 60656: case 60657: case 60658:
                    case 60659: case 60660: case 60661: case 60662: case 60663: case 60664: case 60665: case 60666:
                    case 60667: case 60668: case 60669: case 60670: case 60671: case 60694:
                    case 60661101: case 60661202: case 60661303: case 60661404: case 60661505:
                        // These properties need either the wired or the wireless option interface.
                        // The two ranges below need the wired or the wireless one specifically.
                        if (isDevicePropertiesPage
                            && extractor.GetAttachedOptionInterfaceWiredInstalled() != true
                            && extractor.GetAttachedOptionInterfaceWirelessInstalled() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                    case 60672: case 60673: case 60674: case 60675: case 60676: case 60677: case 60678: case 60679:
                    case 60680: case 60681: case 60682: case 60683: case 60684: case 60685: case 60686: case 60687:
                    case 60688: case 60689: case 60690:
                        if (isDevicePropertiesPage && extractor.GetAttachedOptionInterfaceWirelessInstalled() != true)
                        {
                            commonProperty = null;
                        }
                        break;
                }

                // The subproperties path is checked first. A case that builds subproperties sets
                // them aside only when commonProperty is still present, so a hidden property never
                // reaches this call with them.
                if (subproperties != null)
                {
                    return GetCommonSettingInformation(commonProperty, parameters, controllerProperty, false, subproperties);
                }

                if (commonProperty != null)
                {
                    return GetCommonSettingInformation(commonProperty, parameters, controllerProperty);
                }
            }
            else
            {
                // A complex property needs at least one subproperty that is itself supported. Each
                // one is evaluated through this same method, so the page-dependent checks apply to
                // nested properties as well.
                var complexProperty = propertyInfo as ComplexPropertyInfo;
                if (complexProperty != null)
                {
                    if (complexProperty.Subproperties == null || complexProperty.Subproperties.Count < 1)
                    {
                        return null;
                    }

                    var subproperties = new Dictionary<int, DeviceSettingInfo>();
                    foreach (PropertyMapEntry subpropertyEntry in complexProperty.Subproperties)
                    {
                        var subpropertyInfo = subpropertyEntry as PropertyInfo;
                        if (subpropertyInfo != null)
                        {
                            DeviceSettingInfo subpropertySetting = this.GetPropertySettingInfo(deviceInformation, deviceController, extractor, subpropertyInfo, isDevicePropertiesPage);
                            if (subpropertySetting != null)
                            {
                                subproperties.Add(subpropertyEntry.Id, subpropertySetting);
                            }
                        }
                    }

                    // If every subproperty was hidden or unsupported, the complex property is left
                    // out too.
                    if (subproperties.Count < 1)
                    {
                        return null;
                    }

                    return GetComplexSettingInformation(complexProperty, controllerProperty, subproperties);
                }
            }

            return null;
        }

        /// <summary>
        /// Attaches each advanced constraint to the advanced setting with the same id. Settings
        /// without a matching entry keep what they had.
        /// </summary>
        private void SetAdvancedConstraints(Dictionary<int, DeviceAdvancedSettingInfo> parentProperty, Dictionary<int, DeviceAdvancedConstraints> constraints)
        {
            foreach (var propertySetting in parentProperty)
            {
                if (constraints.TryGetValue(propertySetting.Key, out DeviceAdvancedConstraints deviceConstraints))
                {
                    propertySetting.Value.Constraints = deviceConstraints;
                }
            }
        }

        /// <summary>
        /// Constraints go on the top-level properties, including complex subproperties handled by
        /// recursion, and then on each grid's cells.
        /// </summary>
        private void SetConstraints(
            Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> supportedGrids,
            Dictionary<int, DeviceSettingInfo> deviceProperties,
            Dictionary<int, DevicePropertyConstraints> constraints)
        {
            this.SetConstraintsToProperty(deviceProperties, constraints);

            foreach (var grid in supportedGrids)
            {
                this.SetConstraintsToProperty(grid.Value.Properties, constraints);
            }
        }

        /// <summary>
        /// Attaches constraints by id and recurses into complex subproperties. For property 60126
        /// it first rewrites the hidden lists using the supported parameters of property 60707
        /// found in the same dictionary. The constraint objects are changed in place, so the
        /// instances returned by the validator are modified.
        /// </summary>
        private void SetConstraintsToProperty(Dictionary<int, DeviceSettingInfo> parentProperty, Dictionary<int, DevicePropertyConstraints> constraints)
        {
            List<object> supportedParametersValues = new List<object>();

            // Only a 60707 sibling at this level counts. On recursion into subproperties, a 60707
            // defined elsewhere is not seen.
            if (parentProperty.TryGetValue(60707, out DeviceSettingInfo supportedParametersProperty))
            {
                var supportedParameterAsCommon = supportedParametersProperty as DeviceCommonSettingInfo;
                if (supportedParameterAsCommon != null && supportedParameterAsCommon.SupportedParameters.Count > 0)
                {
                    supportedParametersValues = new List<object>(supportedParameterAsCommon.SupportedParameters);
                }
            }

            foreach (var propertySetting in parentProperty)
            {
                if (constraints.TryGetValue(propertySetting.Key, out DevicePropertyConstraints devicePropertyConstraints))
                {
                    if (propertySetting.Key == 60126)
                    {
                        foreach (KeyValuePair<string, DeviceValueConstraints> item in devicePropertyConstraints.Values)
                        {
                            object[] hidden = item.Value?.Hidden as object[];
                            if (hidden != null)
                            {
                                if (supportedParametersValues.Count == 0)
                                {
                                    // Without 60707 values, the hidden value is replaced by its
                                    // second element when that element is an array, and by an
                                    // empty array otherwise.
                                    object[] objectArray = hidden.Length > 1 && hidden[1] is object[] secondArray ? secondArray : Array.Empty<object>();
                                    devicePropertyConstraints.Values[item.Key] = new DeviceValueConstraints(item.Value.Visible, item.Value.Selected, objectArray);
                                }
                                else
                                {
                                    // With 60707 values, each inner array longer than three whose
                                    // fourth element is the replace_with_60707 marker has every
                                    // marker expanded into those values. Example: {a, b, c,
                                    // marker} with values {X, Y} becomes {a, b, c, X, Y}.
                                    for (int i = 0; i < hidden.Length; i++)
                                    {
                                        if (hidden[i] is object[] hiddenArray && hiddenArray.Length > 3)
                                        {
                                            if (hiddenArray[3]?.ToString() == "replace_with_60707")
                                            {
                                                List<object> replacedlist = new List<object>();
                                                foreach (var obj in hiddenArray)
                                                {
                                                    if (obj?.ToString() == "replace_with_60707")
                                                    {
                                                        replacedlist.AddRange(supportedParametersValues);
                                                    }
                                                    else
                                                    {
                                                        replacedlist.Add(obj);
                                                    }
                                                }

                                                hidden[i] = replacedlist.ToArray();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    propertySetting.Value.Constraints = devicePropertyConstraints;
                }

                if (propertySetting.Value is DeviceComplexSettingInfo complexSetting)
                {
                    this.SetConstraintsToProperty(complexSetting.Subproperties, constraints);
                }
            }
        }

        /// <summary>
        /// Grid cells are not nested, so this overload only attaches constraints by id without
        /// recursion or the 60707 rewriting.
        /// </summary>
        private void SetConstraintsToProperty(Dictionary<int, DeviceCommonSettingInfo> parentProperty, Dictionary<int, DevicePropertyConstraints> constraints)
        {
            foreach (var propertySetting in parentProperty)
            {
                if (constraints.TryGetValue(propertySetting.Key, out DevicePropertyConstraints devicePropertyConstraints))
                {
                    propertySetting.Value.Constraints = devicePropertyConstraints;
                }
            }
        }

        /// <summary>
        /// Asks the adapter for the supported values and removes every "[[STUB]]" entry. A null
        /// list is returned as null, so callers must still check for null.
        /// </summary>
        private static string[] GetSupportedParameters(IDeviceControllerAdapter deviceController, int propertyId)
        {
            var sizeParams = deviceController.GetSupportedParameters(propertyId);
            if (sizeParams != null && sizeParams.Contains("[[STUB]]"))
            {
                sizeParams = sizeParams.Where(supported => supported != "[[STUB]]").ToArray();
            }

            return sizeParams;
        }

        /// <summary>
        /// Gets the common setting information.
        /// </summary>
        /// <param name="generalInfo">The general information.</param>
        /// <param name="supportedParameters">The supported parameters.</param>
        /// <param name="propertyInfo">The property information.</param>
        /// <param name="isAdvancedSetting">if set to <c>true</c> [is advanced setting].</param>
        /// <param name="subproperties">The subproperties.</param>
        /// <returns>DeviceCommonSettingInfo instance</returns>
        private static DeviceCommonSettingInfo GetCommonSettingInformation(CommonPropertyInfo generalInfo, String[] supportedParameters, DeviceControllerPropertyInfo propertyInfo, bool isAdvancedSetting = false, Dictionary<string, string[]> subproperties = null)
        {
            // With no controller entry, the second constructor flag is false and the fourth
            // depends only on isAdvancedSetting.
            if (propertyInfo == null)
            {
                return new DeviceCommonSettingInfo(
                    generalInfo,
                    false,
                    supportedParameters,
                    isAdvancedSetting && !AdvancedSettingsTopLevel.Contains(generalInfo.Id),
                    subproperties);
            }

            // The second flag is bit 4 of LogicType, the same bit GetPropertyReadOnly tests.
            // Example: LogicType 6 has 6 & 4 = 4, so it is true. The fourth flag is set for
            // advanced or read-only entries unless the id is in AdvancedSettingsTopLevel.
            return new DeviceCommonSettingInfo(
                generalInfo,
                (propertyInfo.LogicType & 4) != 0,
                supportedParameters,
                (isAdvancedSetting || propertyInfo.ReadOnly) && !AdvancedSettingsTopLevel.Contains(generalInfo.Id),
                subproperties);
        }

        /// <summary>
        /// Gets the complex setting information.
        /// </summary>
        /// <param name="generalInfo">The general information.</param>
        /// <param name="propertyInfo">The property information.</param>
        /// <param name="subproperties">The subproperties.</param>
        /// <param name="isAdvancedSetting">if set to <c>true</c> [is advanced setting].</param>
        /// <returns>DeviceComplexSettingInfo instance</returns>
        private static DeviceComplexSettingInfo GetComplexSettingInformation(ComplexPropertyInfo generalInfo,
                                                                             DeviceControllerPropertyInfo propertyInfo,
                                                                             Dictionary<int, DeviceSettingInfo> subproperties,
                                                                             bool isAdvancedSetting = false)
        {
            // Mirrors GetCommonSettingInformation for complex properties, with the same flag rules
            // and exceptions.
            if (propertyInfo == null)
            {
                return new DeviceComplexSettingInfo(
                    generalInfo,
                    false,
                    subproperties,
                    isAdvancedSetting && !AdvancedSettingsTopLevel.Contains(generalInfo.Id));
            }

            return new DeviceComplexSettingInfo(
                generalInfo,
                (propertyInfo.LogicType & 4) != 0,
                subproperties,
                (isAdvancedSetting || propertyInfo.ReadOnly) && !AdvancedSettingsTopLevel.Contains(generalInfo.Id));
        }

        /// <summary>
        /// Removes "Custom 1" and "Custom 2" through the ref parameter when the device has no
        /// colour firmware. A null list stays null.
        /// </summary>
        private static void FilterPaperSizeParamWrtColor(ref String[] cassetteSize, DeviceInformation deviceInformation)
        {
            if ((cassetteSize != null) && !deviceInformation.HasColorFirmware())
            {
                cassetteSize = cassetteSize.Where(param => param != "Custom 1" && param != "Custom 2").ToArray();
            }
        }

        private bool IsRestartDeviceSupportedForDS(DeviceAdaptorParams adaptorParams)
        {
            if (adaptorParams == null)
            {
                // Throws rather than returning false, so a device without adaptor parameters fails
                // its whole build in the batch overload and is skipped there.
                throw new ArgumentNullException(nameof(adaptorParams));
            }

            // Uses the controller class directly instead of the adapter factory. Both are chosen
            // by the model name from the adaptor parameters.
            var deviceController = global::VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(adaptorParams.GetModelName());

            return filterService.IsRestartDeviceSupportedForDS(deviceController, adaptorParams);
        }

        /// <summary>
        /// Returns true only when the controller knows the property and bit 4 of its LogicType is
        /// set. An unknown property counts as writable.
        /// </summary>
        private bool GetPropertyReadOnly(IDeviceControllerAdapter deviceController, int propertyId)
        {
            var deviceControllerProperty = deviceController.GetProperty(propertyId);
            bool propertyReadOnly = false;
            if (deviceControllerProperty != null)
            {
                propertyReadOnly = (deviceControllerProperty.LogicType & 4) != 0;
            }

            return propertyReadOnly;
        }

        /// <summary>
        /// Filters a tray-group parameter list through the ref parameters and hides the property
        /// through propertyInfo when fewer than two trays remain. Multipurpose, bypass and bulk
        /// feeder trays are removed in every mode. On the properties page the list is also
        /// restricted to the device's input tray names.
        /// </summary>
        private void FilterInputTrayParameters(ref CommonPropertyInfo propertyInfo, bool isDevicePropertiesPage, DeviceSettingsPropertiesExtractor deviceSettingsPropertiesExtractor, ref string[] paramters)
        {
            if (isDevicePropertiesPage)
            {
                ArrayList inputNames = deviceSettingsPropertiesExtractor.GetInputTrayNames();
                if (inputNames != null && paramters != null)
                {
                    var paramtersList = paramters.ToList();
                    paramtersList.RemoveAll(param => !inputNames.Contains(param)
                    || param == "MP Tray"
                    || param == "Multi Purpose Tray"
                    || param == "Bypass Tray"
                    || param == "Bulk Feeder");
                    paramters = paramtersList.ToArray();
                }
                else
                {
                    // On the properties page a missing tray name list clears the parameters, which
                    // then hides the property below.
                    paramters = null;
                }
            }
            else
            {
                if (paramters != null)
                {
                    var paramtersList = paramters.ToList();
                    paramters = paramtersList.Where(param => (param != "MP Tray")
                    && (param != "Multi Purpose Tray")
                    && (param != "Bypass Tray")
                    && (param != "Bulk Feeder")).ToArray();
                }
            }

            // Example: {"Cassette 1", "MP Tray"} leaves one tray, below the minimum of two, so the
            // property is hidden.
            if (paramters == null || paramters?.Length < SingleValuePropMin)
            {
                propertyInfo = null;
            }
        }

        /// <summary>
        /// Returns true when verification must be limited to OCSP. That happens when the capability
        /// query fails and neither an HDD nor a RAM disk is reported, or when the device lists
        /// revocation types none of which is OCSP or OCSP_CRL. It returns false for an empty or
        /// null type list.
        /// </summary>
        private bool IsCertificateVerificationMachineInternalInfoListExisting(DeviceSettingsPropertiesExtractor deviceSettingsInformationService, int id)
        {
            bool result = false;
            RequestResult reqResult = deviceSettingsInformationService.GetCertVerificationCapabilityProp(id);

            // A failed capability query together with a null HDD or RAM disk status counts as
            // unavailable storage and gives true.
            if (reqResult is ErrorResult)
            {
                bool? hddInstalled = deviceSettingsInformationService.GetInstalledHDDStatus();
                bool? ramDiskAvailable = deviceSettingsInformationService.GetRAMDiskAvailability();
                if (!hddInstalled.GetValueOrDefault() && !ramDiskAvailable.GetValueOrDefault())
                {
                    result = true;
                }
            }
            else if (reqResult != null && reqResult.getValue() != null)
            {
                var revocationTypes = (REVOCATION_TYPE[])reqResult.getValue();
                foreach (var revocationType in revocationTypes)
                {
                    // The loop stops at the first OCSP or OCSP_CRL entry and returns false, even
                    // if other types came before it. Example: two non-OCSP types return true,
                    // while a non-OCSP type followed by OCSP returns false.
                    if (revocationType == REVOCATION_TYPE.OCSP || revocationType == REVOCATION_TYPE.OCSP_CRL)
                    {
                        result = false;
                        break;
                    }

                    result = true;
                }
            }

            return result;
        }
        #endregion
    }
}
