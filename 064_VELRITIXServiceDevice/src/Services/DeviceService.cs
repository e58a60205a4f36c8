/*
 * Serves device data to callers by combining a device data layer, XML model maps, login and
 * remote-settings helpers, file storage and two task-scheduling clients. Read paths fetch rows or
 * properties from data access, enrich them (model-specific capabilities, dependent columns,
 * blanked passwords) and return them. Write paths either merge stored passwords into incoming
 * connection settings before persisting, or encrypt passwords and serialize them into scheduled
 * tasks. Device-list queries share one order: clamp the paging request, load the view for the
 * current feature set, drop license-locked columns, add dependent columns, map column ids to
 * database names, then query. Static state is shared by all instances: two XML maps loaded once on
 * first use, one HttpClient for probing device home pages, and a feature set read once at type
 * initialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.DeviceController.ModelProxies;
using VELRITIX.AccessDevice.RemoteServicesSettingsController;
using VELRITIX.AccessDevice.DeviceController.SysLocationHandler;
using VELRITIX.DataAccess.Data.Abstract;
using INotificationDataAccess = VELRITIX.DataAccess.Data.Abstract.INotificationDataAccess;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Generate3DImage;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Utility.Communication.Clients.Abstract;
using VELRITIX.Utility.Communication.Importer;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.RequestModels;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.ImportFiles.CSV;
using VELRITIX.Utility.DomainModel.LicenseActivation;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.LicensedFeatureSupport;
using VELRITIX.Worker.Device.Importer;
using static VELRITIX.Utility.DomainModel.DeviceList.Deprecated.SearchColumnTypesExtensions;
using Deprecated = VELRITIX.Utility.DomainModel.DeviceList.Deprecated;

namespace VELRITIX.Service.Device.Services
{
    /// <summary>
    /// Holds no per-request state; every instance dependency is a Lazy taken from the IoC
    /// container, so each underlying service is produced on the first read of its Value rather than
    /// in the constructor.
    /// </summary>
    public class DeviceService : IDeviceService
    {
        /// <summary>
        /// Main store for device rows, properties, passwords and tags; nearly every public method
        /// reads or writes through it.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> DeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly Lazy<INotificationDataAccess> NotificationDataAccess = IoC.Instance().GetLazy<INotificationDataAccess>();
        private readonly Lazy<IDeviceAlertDataAccess> DeviceAlertDataAccess = IoC.Instance().GetLazy<IDeviceAlertDataAccess>();
        private readonly Lazy<IDeviceRegistrationDataAccess> DeviceRegistrationDataAccess = IoC.Instance().GetLazy<IDeviceRegistrationDataAccess>();
        private readonly Lazy<ILogger<DeviceService>> Logger = IoC.Instance().GetLazy<ILogger<DeviceService>>();
        private readonly Lazy<ITaskManagerClient> TaskManagerClient = IoC.Instance().GetLazy<ITaskManagerClient>();
        private readonly Lazy<ILicensedFeatureSupport> LicensedFeatureSupport = IoC.Instance().GetLazy<ILicensedFeatureSupport>();
        private readonly Lazy<IFileStorage> FileStorage = IoC.Instance().GetLazy<IFileStorage>();

        /// <summary>
        /// Fallback keys into the image map, used when a device's model has no entry of its own;
        /// the map file must contain both, or the lookup in GetDeviceImage throws
        /// KeyNotFoundException.
        /// </summary>
        private const string JalrovikBrand = "JALROVIK";
        private const string GenericBrand = "GENERIC";

        /// <summary>
        /// Upper bound on the number of alerts passed to the alert query in GetDeviceAlerts.
        /// </summary>
        private const int MaxActiveAlertCount = 15;
        /// <summary>
        /// Ceiling applied by GetValidatedRequest; a request for 8000 rows per page is cut to 5000.
        /// </summary>
        private const int MaxDevicesPerPage = 5000;

        public DeviceService()
        {
        }

        /// <summary>
        /// Relative paths, so the map files and images are resolved against the process's current
        /// working directory when they are opened.
        /// </summary>
        private static string LibPath = Path.Combine("lib", "device-images");
        private static string DeviceImageMap = Path.Combine(LibPath, "device-image-map.xml");

        private static string ConfPath = Path.Combine("lib", "Conf");
        private static string ImageSupportedDevicesMap = Path.Combine(ConfPath, "New3DImageSupportedDevices.xml");

        /// <summary>
        /// Read once when the type is initialized; GetView filters views by it and
        /// GetDeviceHomePage uses it to decide whether to probe the device, so a feature-set change
        /// at run time is not seen until the process restarts.
        /// </summary>
        private static readonly FeatureSet curFeatureSet = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet;

        /// <summary>
        /// Maps a model-name attribute to an image file name. The true argument makes the Lazy
        /// thread-safe in execution-and-publication mode, so the XML is parsed once; a missing file
        /// or a duplicate model-name makes ToDictionary throw, and that exception is cached and
        /// rethrown on every later access.
        /// </summary>
        private static Lazy<Dictionary<string, string>> Image_Maps = new Lazy<Dictionary<string, string>>(() =>
            XDocument.Load(DeviceImageMap)
            .Descendants("device")
            .ToDictionary(device => device.Attribute("model-name").Value,
                device => device.Attribute("image").Value), true);

        /// <summary>
        /// Only membership matters here: each key maps to itself, and callers use ContainsKey to
        /// decide whether a model gets a generated image and active alerts.
        /// </summary>
        private static Lazy<Dictionary<string, string>> Supported3D_Maps = new Lazy<Dictionary<string, string>>(() =>
            XDocument.Load(ImageSupportedDevicesMap)
                .Descendants("Model")
                .ToDictionary(device => device.Attribute("model-name").Value,
                    device => device.Attribute("model-name").Value), true);

        /// <summary>
        /// Shared encryptor used by FixUpdateConnectionParameters to protect passwords before they
        /// are serialized into task parameters.
        /// </summary>
        private static IEncryption Encryption = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// One HttpClient is built lazily and reused for all home-page probes, so handlers and
        /// connections are shared across calls and threads.
        /// </summary>
        private static readonly Lazy<HttpClient> HttpClient = new Lazy<HttpClient>(() =>
        {
            // A handler registered in the container takes precedence; the local handler below is
            // created only when the container returns null.
            var httpMessageHandler = IoC.Instance().Get<HttpMessageHandler>();
            if (httpMessageHandler == null)
            {
                httpMessageHandler = new HttpClientHandler()
                {
                    ServerCertificateCustomValidationCallback = (req, cert, chain, errors) => true
                };
            }
            return new HttpClient(httpMessageHandler);
        });


        /// <summary>
        /// Using this method to communicate device, build theme look likes real device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public FileStream GetDeviceImage(string deviceId)
        {
            Logger.Value.LogDebug("GetDeviceImage() deviceId = {0}", LogProtector.Hash(deviceId));
            var deviceInfo = DeviceDataAccess.Value.GetDeviceProperties(deviceId);

            // Base model name is preferred and the plain model name is used only when it is null;
            // if both are null, ContainsKey throws ArgumentNullException.
            string key = deviceInfo.BaseInfo.BaseModelName ?? deviceInfo.BaseInfo.ModelName;

            string imageFileName = null;

            // Models in the 3D list get an image rendered from the device's current properties;
            // the canvas has to be created before GenerateDeviceImage is called, and the image-map
            // lookup below is skipped entirely.
            if (Supported3D_Maps.Value.ContainsKey(key))
            {
                var newGenerateDevicePngObject = new GenerateNewDeviceImage();
                newGenerateDevicePngObject.CreateBaseCanvass(deviceInfo, deviceId);
                return newGenerateDevicePngObject.GenerateDeviceImage();
            }
            
            // A model with its own map entry uses that image; otherwise the brand check picks one
            // of the two fallback entries, so every device ends up with some image name.
            if (Image_Maps.Value.ContainsKey(key))
            {
                imageFileName = Image_Maps.Value[key];
            }  
            else
            {
                if (deviceInfo.BaseInfo.IsJalrovik())
                    imageFileName = Image_Maps.Value[JalrovikBrand];
                else
                    imageFileName = Image_Maps.Value[GenericBrand];
            }

            Logger.Value.LogDebug("GetDeviceImage() imageFileName = {0}", imageFileName);

            // The caller owns the returned stream and must dispose it; the file is opened relative
            // to the lib folder under the working directory.
            return File.OpenRead(Path.Combine(LibPath, imageFileName));
        }

        /// <summary>
        /// Get the device properties with model specific capabilities
        /// </summary>
        /// <param name="deviceId"></param> 
        /// <returns></returns>
        public DeviceProperties GetDeviceProperties(string deviceId)
        {
            var deviceInfo = DeviceDataAccess.Value.GetDeviceProperties(deviceId);
            // The maximum length of the location field depends on the base model name, so the UI
            // can enforce it before saving.
            deviceInfo.BaseInfo.SysLocationMaxLength =
                LocationLengthModelHandler.Instance.GetMaxLength(deviceInfo.BaseInfo.BaseModelName);
            // Passes the fixed manufacturer id 10152 with the base model; the result is null when
            // no supported type is found for that model and an empty array when the type has no
            // parameter list.
            deviceInfo.ConnectionParams.SnmpV3AuthenticationMethodValues = GetSupportedSnmpV3AuthMethods(10152, deviceInfo.BaseInfo.BaseModelName);

            // Adaptor parameters are read separately from deviceInfo because the login controller
            // is chosen from them, by base model (or model when base is null), device id and
            // brand.
            var deviceConfig = new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId);
            var loginController = LoginController.GetLoginController(new AdaptorParams(deviceConfig), deviceConfig.BaseModelName ?? deviceConfig.ModelName, deviceId, deviceConfig.BrandName);
            // Inverts the controller's "not supported" answer, so the capability is true whenever
            // that check returns false.
            deviceInfo.Capability.IsCcrxPwEnabled = !loginController.IsCCPasswordNotSupported();

            // True for every model except those listed in IsOfficeDevice, and also true when the
            // base model name is null or empty.
            deviceInfo.Capability.IsWasteTonerBoxSupported = IsOfficeDevice(deviceInfo.BaseInfo.BaseModelName);

            // Support is decided only from the base model name; the device itself is not contacted
            // here.
            deviceInfo.Capability.IsRemoteServiceSettingsSupported = DeviceRemoteSettingsController.CheckSupportedModel(deviceInfo.BaseInfo.BaseModelName);

            return deviceInfo;
        }

        /// <summary>
        /// Using this method to get device alerts
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public List<DeviceAlertViewModel> GetDeviceAlerts(string deviceId)
        {
            // Fetches at most MaxActiveAlertCount alerts; a null result is treated as an error
            // rather than as an empty list.
            var alerts = DeviceAlertDataAccess.Value.Get(deviceId, MaxActiveAlertCount);
            if (alerts == null)
            {
                throw new ArgumentNullException(nameof(alerts));
            }

            // The brand is read once and passed into every view model, so all alerts of the device
            // share the same brand-specific presentation.
            var brand = DeviceRegistrationDataAccess.Value.GetDeviceBrandName(deviceId);

            var alertModels = alerts.Select(alert => new DeviceAlertViewModel(alert, brand)).ToList();

            return alertModels;
        }

        /// <summary>
        /// Using this method to get Current device alerts
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public List<ActiveDeviceAlertViewModel> GetActiveDeviceAlerts(string deviceId)
        {
            // Current alerts are read before the model check, but they are only used for models in
            // the 3D list.
            var currentDeviceAlert = DeviceAlertDataAccess.Value.GetCurrentDeviceAlerts(deviceId);
            List<ActiveDeviceAlert> alertModels = new List<ActiveDeviceAlert>();
            Logger.Value.LogDebug("GetActiveAlerts() deviceId = {0}", LogProtector.Hash(deviceId));
            var deviceInfo = DeviceDataAccess.Value.GetDeviceProperties(deviceId);

            string key = deviceInfo.BaseInfo.BaseModelName ?? deviceInfo.BaseInfo.ModelName;

            // Devices whose model is not in the 3D list always get an empty list, even when they
            // have current alerts.
            if (Supported3D_Maps.Value.ContainsKey(key))
            {
                var newGenerateDevicePngObject = new GenerateNewDeviceImage();

                // A null alert set raises an error only for supported models; unsupported models
                // return an empty list before this check is reached.
                if (currentDeviceAlert == null)
                {
                    throw new ArgumentNullException("active alerts");
                }

                // The image generator decides which current alerts are active for this device's
                // layout; the brand is then applied to each result.
                alertModels = newGenerateDevicePngObject.GetActiveDeviceAlerts(deviceInfo, currentDeviceAlert);

                var brand = DeviceRegistrationDataAccess.Value.GetDeviceBrandName(deviceId);

                return alertModels.Select(alert => new ActiveDeviceAlertViewModel(alert, brand)).ToList();

            }

            return new List<ActiveDeviceAlertViewModel>();
        }

        /// <summary>
        /// Get the device certificates
        /// </summary>
        public IEnumerable<DeviceCertificate> GetDeviceCertificates(string deviceId)
        {
            return DeviceDataAccess.Value.GetDeviceCertificates(deviceId);
        }

        /// <summary>
        /// Get the device counters
        /// </summary>
        public DeviceCounters GetDeviceCounters(string deviceId)
        {
            return DeviceDataAccess.Value.GetDeviceCounters(deviceId);
        }

        /// <summary>
        /// Get the device statuses
        /// </summary>
        public IDictionary<string, DeviceStatus> GetDeviceStatuses(IEnumerable<string> deviceIds)
        {
            return DeviceDataAccess.Value.GetDeviceStatuses(deviceIds);
        }

        /// <summary>
        /// Get the device counters history
        /// </summary>
        public List<DeviceCounters> GetDeviceCountersHistory(string deviceId, DataRange range)
        {
            return DeviceDataAccess.Value.GetDeviceCountersHistory(deviceId, range);
        }

        /// <summary>
        /// Update the device description
        /// </summary>
        public bool UpdateDeviceDescription(string deviceId, string description)
        {
            return DeviceDataAccess.Value.UpdateDeviceDescription(deviceId, description);
        }

        /// <summary>
        /// Update the device connection parameters
        /// </summary>
        public bool UpdateDeviceConnectionParams(string deviceId, DeviceConnectionParams connectionParams)
        {
            //Get current ones to haven't lost 
            var readingConnectionParams = GetDeviceConnectionParams(deviceId);

            // Each of the four passwords is taken from the request only when its own flag is set;
            // otherwise the stored value is kept. A null IsNewPasswordSet keeps all four. For
            // example, with only IsNewSnmpv3PasswordSet true, SnmpV3Password comes from the
            // request and the other three come from the store. This lets a client send back
            // settings it got without passwords and still keep the stored ones.
            if (connectionParams.IsNewPasswordSet == null || !connectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
            {
                connectionParams.LoginPassword = readingConnectionParams.LoginPassword;
            }
            if (connectionParams.IsNewPasswordSet == null ||
                !connectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
            {
                connectionParams.SnmpV3Password = readingConnectionParams.SnmpV3Password;
            }
            if (connectionParams.IsNewPasswordSet == null ||
                !connectionParams.IsNewPasswordSet.IsNewSnmpv3PrivacyPasswordSet)
            {
                connectionParams.SnmpV3PrivacyPassword = readingConnectionParams.SnmpV3PrivacyPassword;
            }
            if (connectionParams.IsNewPasswordSet == null || !connectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
            {
                connectionParams.CommandCenterPassword = readingConnectionParams.CommandCenterPassword;
            }

            // The merged object, including passwords carried over from the store, is what gets
            // persisted.
            return DeviceDataAccess.Value.UpdateDeviceConnectionParams(deviceId, connectionParams);
        }

        /// <summary>
        /// Get the device connection parameters
        /// </summary>
        public DeviceConnectionParams GetDeviceConnectionParams(string deviceId)
        {
            return DeviceDataAccess.Value.GetDeviceConnectionParams(deviceId);
        }

        /// <summary>
        ///     Gets device connection params without passwords to all interfaces
        /// </summary>
        /// <param name="deviceId">Db id</param>
        /// <returns></returns>
        public DeviceConnectionParams GetDeviceConnectionParamsWithoutPasswords(string deviceId)
        {
            // Assumes the data layer returns an object; the four passwords are cleared on that
            // returned object before it leaves the service.
            var result = DeviceDataAccess.Value.GetDeviceConnectionParams(deviceId);
            result.LoginPassword = null;
            result.SnmpV3Password = null;
            result.SnmpV3PrivacyPassword = null;
            result.CommandCenterPassword = null;

            return result;
        }

        /// <summary>
        ///     Get network interfaces data about device including vendor specific settings
        ///     without passwords
        /// </summary>
        /// <param name="deviceId">Db id</param>
        /// <returns></returns>
        public DeviceNetworkInterfacesSettings GetNetworkInterfaceSettingsWithoutPasswords(string deviceId)
        {
            var result = DeviceDataAccess.Value.GetNetworkInterfaceSettings(deviceId);

            // A missing record is passed on as null instead of an empty settings object.
            if (result == null)
            {
                return null;
            }

            // Passwords are cleared on every interface, so the result can be shown without
            // exposing credentials.
            foreach (var networkInterface in result.NetworkInterfaces)
            {
                networkInterface.LoginPassword = null;
                networkInterface.SnmpV3Password = null;
                networkInterface.SnmpV3PrivacyPassword = null;
                networkInterface.CommandCenterPassword = null;
            }

            return result;
        }

        /// <summary>
        /// Modifies existing/added/deleted network interfaces
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="niSettings">Network interfaces settings</param>
        /// <returns></returns>
        public bool UpdateNetworkInterfaceSettings(string deviceId, DeviceNetworkInterfacesSettings niSettings)
        {
            // Stored settings are read once and used as the source for every password that the
            // request does not explicitly replace.
            var currentConnectionParams = DeviceDataAccess.Value.GetNetworkInterfaceSettings(deviceId);

            // Interfaces are matched to stored ones by IpAddress. An interface whose address is
            // not stored (new, or with a changed address) gets null for each password it does not
            // set; if two stored interfaces share an address, the first one supplies the value.
            foreach (var netInterface in niSettings.NetworkInterfaces)
            {
                if (netInterface.IsNewPasswordSet == null || !netInterface.IsNewPasswordSet.IsNewLoginPasswordSet)
                {
                    netInterface.LoginPassword = currentConnectionParams.NetworkInterfaces
                        .FirstOrDefault(x => x.IpAddress == netInterface.IpAddress)
                        ?.LoginPassword;
                }
                if (netInterface.IsNewPasswordSet == null || !netInterface.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
                {
                    netInterface.SnmpV3Password = currentConnectionParams.NetworkInterfaces
                        .FirstOrDefault(x => x.IpAddress == netInterface.IpAddress)
                        ?.SnmpV3Password;
                }
                if (netInterface.IsNewPasswordSet == null || !netInterface.IsNewPasswordSet.IsNewSnmpv3PrivacyPasswordSet)
                {
                    netInterface.SnmpV3PrivacyPassword = currentConnectionParams.NetworkInterfaces
                        .FirstOrDefault(x => x.IpAddress == netInterface.IpAddress)
                        ?.SnmpV3PrivacyPassword;
                }
                if (netInterface.IsNewPasswordSet == null || !netInterface.IsNewPasswordSet.IsNewCCRXPasswordSet)
                {
                    netInterface.CommandCenterPassword = currentConnectionParams.NetworkInterfaces
                        .FirstOrDefault(x => x.IpAddress == netInterface.IpAddress)
                        ?.CommandCenterPassword;
                }
            }

            // The whole settings object is handed on, so added, changed and removed interfaces are
            // all taken from the request, while passwords follow the merge above.
            return DeviceDataAccess.Value.UpdateNetworkInterfaceSettings(deviceId, niSettings);
        }

        /// <summary>
        /// Get Hyper PAS applications
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public IEnumerable<HyPASApplication> GetHyPASApplications(string deviceId)
        {
            return DeviceDataAccess
            .Value.GetHyPASApplications(deviceId);
        }

        /// <summary>
        /// The operation type is passed through unchanged; its meaning is decided by the data
        /// layer.
        /// </summary>
        public bool UpdateDeviceTags(string deviceId, IEnumerable<string> tags, int tagsOperationType)
        {
            return DeviceDataAccess.Value.UpdateDeviceTags(deviceId, tags, tagsOperationType);
        }

        /// <summary>
        /// Makes sure every IsEnabled* flag column brings its matching threshold column, so a row
        /// that shows a flag also carries the value it refers to. The list is changed in place,
        /// columns are only ever added, and a threshold already present is not added twice. For
        /// example, [IsEnabledKRACPolicyWarning] becomes [IsEnabledKRACPolicyWarning,
        /// KRACPolicyWarning].
        /// </summary>
        private void AddRequiredColumns(List<ColumnsTypes> columns)
        {
            if (columns.Contains(ColumnsTypes.IsEnabledKRACPolicyWarning) && !columns.Contains(ColumnsTypes.KRACPolicyWarning))
            {
                columns.Add(ColumnsTypes.KRACPolicyWarning);
            }

            if (columns.Contains(ColumnsTypes.IsEnabledKRACPolicyCritical) && !columns.Contains(ColumnsTypes.KRACPolicyCritical))
            {
                columns.Add(ColumnsTypes.KRACPolicyCritical);
            }

            if (columns.Contains(ColumnsTypes.IsEnabledPercentTieredMemoryWarning) && !columns.Contains(ColumnsTypes.PercentTieredMemoryWarning))
            {
                columns.Add(ColumnsTypes.PercentTieredMemoryWarning);
            }

            if (columns.Contains(ColumnsTypes.IsEnabledPercentTieredMemoryCritical) && !columns.Contains(ColumnsTypes.PercentTieredMemoryCritical))
            {
                columns.Add(ColumnsTypes.PercentTieredMemoryCritical);
            }

            if (columns.Contains(ColumnsTypes.IsEnabledPercentMemoryMainCritical) && !columns.Contains(ColumnsTypes.PercentMemoryMainInstalledCritical))
            {
                columns.Add(ColumnsTypes.PercentMemoryMainInstalledCritical);
            }

            if (columns.Contains(ColumnsTypes.IsEnabledPercentMemoryMainWarning) && !columns.Contains(ColumnsTypes.PercentMemoryMainInstalledWarning))
            {
                columns.Add(ColumnsTypes.PercentMemoryMainInstalledWarning);
            }

            if (columns.Contains(ColumnsTypes.IsEnabledPercentMemoryExtendedFourWarning) && !columns.Contains(ColumnsTypes.PercentMemoryInstalledExtendedOrFourWarning))
            {
                columns.Add(ColumnsTypes.PercentMemoryInstalledExtendedOrFourWarning);
            }

            if (columns.Contains(ColumnsTypes.IsEnabledPercentMemoryExtendedFourCritical) && !columns.Contains(ColumnsTypes.PercentMemoryInstalledExtendedOrFourCritical))
            {
                columns.Add(ColumnsTypes.PercentMemoryInstalledExtendedOrFourCritical);
            }
        }

        /// <summary>
        /// Get Toner history
        /// </summary>
        public List<Toners> GetTonerHistory(string deviceId, DataRange range)
        {
            return DeviceDataAccess.Value.GetTonerHistory(deviceId, range);
        }

        public async Task<IEnumerable<string>> GetDeviceIdsForView(int viewId)
        {
            // A missing view throws here, whereas GetDevices(int) logs a warning and returns null
            // for the same case.
            var view = await GetView(viewId);
            if (null==view)
            {
                throw new Exception($"View {viewId} not found");
            }
            return DeviceDataAccess.Value.GetDeviceIdsForView(view);
        }

        /// <summary>
        /// Returns every row of the view without paging or sorting; only the companion columns from
        /// GetColumns are added, not the threshold columns from AddRequiredColumns.
        /// </summary>
        public async Task<IEnumerable<DeviceRow>> GetDevices(int viewId)
        {
            var view = await GetView(viewId);
            if (view == null)
            {
                Logger.Value.LogWarning($"GetDevices(): View with ID = '{viewId}' is not found");

                return null;
            }

            Logger.Value.LogDebug($"GetDevices(): View with ID = '{viewId}' is {view.ViewType}");

            var columns = GetColumns(view.Columns);

            return DeviceDataAccess.Value.GetDevicesForView(view, columns);
        }

        public async Task<DevicePage> GetDevices(int viewId, GetDevicesRequest request, string userLanguage)
        {
            // Validation runs first and may change paging, sort column and order on the caller's
            // request object.
            request = GetValidatedRequest(request);

            var view = await GetView(viewId);
            // Runs before the null check because it tolerates a null view; it replaces
            // view.Columns when the license feature is not activated.
            CheckDeviceRemoteSettingsLock(view);
            // A missing view, or one without columns, yields an empty page with TotalNumber 0
            // instead of an error.
            if (view?.Columns == null)
            {
                Logger.Value.LogWarning($"GetDevices(): View with ID = '{viewId}' is not found");
                return new DevicePage
                {
                    Rows = new List<DeviceRow>(),
                    TotalNumber = 0
                };
            }

            Logger.Value.LogDebug($"GetDevices(): View with ID = '{viewId}' is {view.ViewType}");

            // Copies the column list so that the columns added by AddRequiredColumns stay out of
            // the view object.
            var columns = view.Columns.ToList();
            AddRequiredColumns(columns);

            var columnsMap = GetColumns(columns);

            var resultPage =
            DeviceDataAccess.Value.GetDevicesForView(view, columnsMap, request, userLanguage);

            return resultPage;
        }

        /// <summary>
        /// Follows the same steps as the paged GetDevices, but the final query goes to
        /// GetDevicesForFixView.
        /// </summary>
        public async Task<DevicePage> GetDevicesForFixView(int viewId, GetDevicesRequest request, string userLanguage)
        {
            request = GetValidatedRequest(request);
            var view = await GetView(viewId);
            CheckDeviceRemoteSettingsLock(view);
            if (view?.Columns == null)
            {

                Logger.Value.LogWarning($"GetDevices(): View with ID = '{viewId}' is not found");
                return new DevicePage
                {
                    Rows = new List<DeviceRow>(),
                    TotalNumber = 0
                };
            }

            Logger.Value.LogDebug($"GetDevices(): View with ID = '{viewId}' is {view.ViewType}");

            var columns = view.Columns.ToList();
            AddRequiredColumns(columns);

            var columnsMap = GetColumns(columns);

            var resultPage =
            DeviceDataAccess.Value.GetDevicesForFixView(view, columnsMap, request, userLanguage);

            return resultPage;
        }

        public async Task<DevicePage> GetDevices(int viewId, GetDevicesWithSpecificColumnsRequest request, string userLanguage)
        {
            // Columns come from the request instead of the view, and this path applies neither
            // paging validation nor license-based column removal.
            var view = await GetView(viewId);

            var columns = request.Columns.ToList();
            AddRequiredColumns(columns);

            var columnsMap = GetColumns(columns);

            var resultPage =
            DeviceDataAccess.Value.GetDevicesForView(view, columnsMap, request, userLanguage);

            return resultPage;
        }

        /// <summary>
        /// Uses the fixed set of deleted-device columns; the Map lookup throws KeyNotFoundException
        /// if any of those ids has no database name.
        /// </summary>
        public DevicePage GetDeletedDevices(GetDevicesRequest request, string userLanguage)
        {
            request = GetValidatedRequest(request);

            var columnsMap = ColumnIdToDbNameConverter.DeletedDevicesColumns.Select(x => ColumnIdToDbNameConverter.Map[x])
                .ToList();

            var resultPage =
                DeviceDataAccess.Value.GetDeletedDevices(columnsMap, request, userLanguage);

            return resultPage;
        }

        public IEnumerable<DevicePropertyRow> GetDevices(IEnumerable<string> deviceIds,
            IEnumerable<ColumnsTypes> columns)
        {
            return DeviceDataAccess.Value.GetDeviceProperties(deviceIds, columns);
        }

        /// <summary>
        /// Every ColumnsTypes value is queried, so Map must contain every enum member; no dependent
        /// columns are needed because all of them are already included.
        /// </summary>
        public async Task<DevicePage> GetDevicesAllColumns(int viewId, GetDevicesRequest request, string userLanguage)
        {
            request = GetValidatedRequest(request);

            var view = await GetView(viewId);
            var columns = Enum.GetValues(typeof(ColumnsTypes)).Cast<ColumnsTypes>()
                .Select(item => ColumnIdToDbNameConverter.Map[item])
                .ToList();

            var resultPage =
                DeviceDataAccess.Value.GetDevicesForView(view, columns, request, userLanguage);

            return resultPage;
        }

        public IEnumerable<PropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds,
            IEnumerable<DevicePropertiesEnum> propertyNames)
        {
            // The mapping is deferred: Select runs only when the data layer enumerates the
            // properties, and an unmapped property then throws KeyNotFoundException.
            var properties = propertyNames.Select(property => PropertyToDbColumnConverter.Map[property]);

            return DeviceDataAccess.Value.GetDeviceProperties(deviceIds, properties);
        }

        public IEnumerable<DeviceBaseInfoLight> GetDeviceBaseInfoLight(IEnumerable<string> deviceIds)
        {
            return DeviceDataAccess.Value.GetDeviceBaseInfoLight(deviceIds.ToArray());
        }

        /// <summary>
        /// Reads a fixed set of six columns for every device of the view, passing database names
        /// straight to the data layer without going through GetColumns.
        /// </summary>
        public async Task<IEnumerable<DeviceBaseInfoLight>> GetDeviceBaseInfoLight(int viewId)
        {
            var view = await GetView(viewId);
            string[] jalrovikColumns = new[]
            {
                ColumnIdToDbNameConverter.Map[ColumnsTypes.ModelName],
                ColumnIdToDbNameConverter.Map[ColumnsTypes.BaseModelName],
                ColumnIdToDbNameConverter.Map[ColumnsTypes.SerialNumber],
                ColumnIdToDbNameConverter.Map[ColumnsTypes.IpAddress],
                ColumnIdToDbNameConverter.Map[ColumnsTypes.IsLocalDeviceAgent],
                ColumnIdToDbNameConverter.Map[ColumnsTypes.Description]
            };

            var devices = DeviceDataAccess.Value.GetDevicesForView(view, jalrovikColumns);

            var result = new List<DeviceBaseInfoLight>();

            foreach (var item in devices)
            {
                bool boolStringValue;
                // A value that is not "true" or "false" (compared case-insensitively by
                // bool.TryParse), including null, is read as false.
                if (!bool.TryParse(item.Properties[ColumnsTypes.IsLocalDeviceAgent].Value, out boolStringValue))
                {
                    boolStringValue = false;
                }
                result.Add(new DeviceBaseInfoLight()
                {
                    BaseModelName = item.Properties[ColumnsTypes.BaseModelName].Value,
                    DeviceId = item.DeviceId,
                    Description = item.Properties[ColumnsTypes.Description].Value,
                    IpAddress = item.Properties[ColumnsTypes.IpAddress].Value,
                    IsLocalDeviceAgent = boolStringValue,
                    ModelName = item.Properties[ColumnsTypes.ModelName].Value,
                    SerialNumber = item.Properties[ColumnsTypes.SerialNumber].Value
                });
            }

            return result;
        }

        public IEnumerable<GroupedDevicesBaseInfoLight> GetDeviceGroupedInfoLight(IEnumerable<string> deviceIds, GroupType groupType)
        {
            IEnumerable<GroupedDevicesBaseInfoLight> grouppedDevices = null;
            // Toner and drum grouping both group by the model's device file; connection-type
            // grouping is done by the data layer; a group type not listed here leaves the result
            // null.
            switch (groupType)
            {
                case GroupType.ModelTonerCase:
                case  GroupType.ModelDrumUntCase:
                    grouppedDevices = GetGroupedByModelDevices(deviceIds); 
                    break;
                case GroupType.DeviceConnectionType:
                    grouppedDevices = DeviceDataAccess.Value.GetDeviceGroupedBaseInfo(deviceIds);
                    break;
                // With no grouping, all devices are returned in a single group named "Blank".
                case GroupType.None:
                    Logger.Value.LogInformation("Empty groupType");
                    var properties = GetDeviceBaseInfoLight(deviceIds);
                    grouppedDevices = new List<GroupedDevicesBaseInfoLight>()
                    {
                        new GroupedDevicesBaseInfoLight()
                        {
                            GroupName = "Blank",
                            Devices =properties
                        }
                    };
                    break;
            }

            return grouppedDevices;
        }

        public IEnumerable<DeviceBaseInfoLight> GetDeviceBaseInfoLight()
        {
            return DeviceDataAccess.Value.GetDeviceBaseInfoLight();
        }

        public bool RestoreDevices(IEnumerable<string> deviceIds)
        {
            return DeviceDataAccess.Value.RestoreDevicesById(deviceIds);
        }

        public async Task<DeviceHomePage> GetDeviceHomePage(string deviceId)
        {
            // Connection details come from the adaptor parameters, not from the device properties
            // used elsewhere in this class.
            var deviceAdaptorConfig = new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId);
            var activeIpAddress = deviceAdaptorConfig.IpAddress;
            // A configured domain name wins; otherwise the IP address is made usable in a URL by
            // dropping any IPv6 scope and adding brackets.
            var activeUrl = string.IsNullOrWhiteSpace(deviceAdaptorConfig.DomainName) ? ReplaceIPv6ScopeToEncodedSignature(activeIpAddress) : deviceAdaptorConfig.DomainName;
            var httpUrl = $"http://{activeUrl}";
            var httpsUrl = $"https://{activeUrl}";

            var result = new DeviceHomePage
            {
                IsSupportSsl = deviceAdaptorConfig.IsUseSSL,
                IpAddress = deviceAdaptorConfig.IpAddress,
            };

            // For any other feature set the device is not contacted; the link just follows the
            // configured SSL flag and no error is set.
            if (curFeatureSet != FeatureSet.ObrovikDevice)
            {
                result.Link = deviceAdaptorConfig.IsUseSSL ? httpsUrl : httpUrl;
                return result;
            }

            // Both probes start at once and share one token that cancels them after 20 seconds, so
            // the whole check is bounded by that time.
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(20)))
            {
                var httpTask = GetRequestResult(httpUrl, cts.Token);
                var httpsTask = GetRequestResult(httpsUrl, cts.Token);

                // With SSL configured: a reachable HTTPS endpoint gives the HTTPS link; if only
                // HTTP answers, the HTTP link is returned with SslRequired; if neither answers,
                // NotAccessible is set and Link stays unset.
                if (deviceAdaptorConfig.IsUseSSL)
                {
                    if (await httpsTask)
                    {
                        result.Link = httpsUrl;
                    }
                    else if (await httpTask)
                    {
                        result.Link = httpUrl;
                        result.Error = DeviceHomePageError.SslRequired;
                    }
                    else
                    {
                        result.Error = DeviceHomePageError.NotAccessible;
                    }
                }
                else
                {
                    // Without SSL: if HTTP answers, HTTPS is still preferred when it also answers;
                    // if only HTTPS answers, SslUnsupported is set and no link is given; if
                    // neither answers, NotAccessible is set.
                    if (await httpTask)
                    {
                        result.Link = await httpsTask ? httpsUrl : httpUrl;
                    }
                    else if (await httpsTask)
                    {
                        result.Error = DeviceHomePageError.SslUnsupported;
                    }
                    else
                    {
                        result.Error = DeviceHomePageError.NotAccessible;
                    }
                }

                // Cancels any probe still running, such as the HTTP probe that was never awaited
                // once HTTPS succeeded.
                cts.Cancel();
            }

            return result;
        }

        /// <summary>
        /// Counts any HTTP response as reachable, including error status codes, because GetAsync
        /// does not throw on them; only exceptions, including cancellation and timeout, return
        /// false.
        /// </summary>
        private static async Task<bool> GetRequestResult(string url, CancellationToken ct)
        {
            try
            {
                await HttpClient.Value.GetAsync(url, ct);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId)
        {

            return DeviceAlertDataAccess.Value.GetCurrentDeviceAlerts(deviceId);
        }

        public DeviceConsumables GetCurrentDeviceConsumables(string deviceId)
        {
            return DeviceDataAccess.Value.GetCurrentDeviceConsumables(deviceId);
        }

        /// <summary>
        /// Single-device polling overloads wrap the id in an array and go to the polling client;
        /// the CreateDevicePropertiesTask overloads go to the task manager client instead.
        /// </summary>
        public async Task<int?> CreateDevicePropertiesPollingTask(string deviceId, string createdByUserLogin, OperationType operationType, string parameters = null)
        {
            return await CreateDevicePropertiesPollingTask(new[] { deviceId }, createdByUserLogin, new[] { operationType }, parameters);
        }

        public async Task<int?> CreateDevicePropertiesPollingTask(string deviceId, string createdByUserLogin, IEnumerable<OperationType> operationTypes, string parameters = null)
        {
            return await CreateDevicePropertiesPollingTask(new[] { deviceId }, createdByUserLogin, operationTypes, parameters);
        }

        public async Task<int?> CreateDevicePropertiesTask(string deviceId, string createdByUserLogin, OperationType operationType, string parameters = null)
        {
            return await CreateDevicePropertiesTask(new[] { deviceId }, createdByUserLogin, operationType, parameters);
        }

        public async Task<int?> CreateDevicePropertiesTask(IEnumerable<string> deviceIds, string createdByUserLogin, OperationType operationType, string parameters = null)
        {
            // The request is built from the device ids with a single operation type, and the same
            // false flag is used by every caller in this class.
            var scheduleTaskRequest =
                ScheduleTaskRequestHelper.CreateScheduleTaskRequest(deviceIds, createdByUserLogin, new[] { operationType }, parameters, false);

            var result = await TaskManagerClient.Value.ScheduleTask(scheduleTaskRequest);

            return result;
        }

        /// <summary>
        /// Creates polling task for the devices
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <param name="createdByUserLogin"></param>
        /// <param name="operationTypes"></param>
        /// <param name="parameters">task parameters encoded as JSON</param>
        /// <returns></returns>
        public async Task<int?> CreateDevicePropertiesPollingTask(IEnumerable<string> deviceIds, string createdByUserLogin, IEnumerable<OperationType> operationTypes, string parameters = null)
        {
            // The polling client is resolved from the container on each call instead of being held
            // in a Lazy field.
            var pollingClient = IoC.Instance().Get<IPollingManagerClient>();
            var scheduleTaskRequest =
                ScheduleTaskRequestHelper.CreateScheduleTaskRequest(deviceIds, createdByUserLogin, operationTypes, parameters, false);

            var result = await pollingClient.ScheduleTask(scheduleTaskRequest);

            return result;
        }

        public async Task<int> CreateSetDevicePropertiesTask(string[] deviceIds, string createdByUserLogin, SetDevicePropertiesRequest properties)
        {
            // Passwords are encrypted in place before serialization, so the JSON task parameters
            // never carry them as entered.
            DeviceService.FixUpdateConnectionParameters(properties.ConnectionParams);

            var parameters = JsonConvert.SerializeObject(properties);
            var result = await CreateDevicePropertiesTask(deviceIds, createdByUserLogin, OperationType.SetDeviceProperties, parameters);

            // Reading Value throws InvalidOperationException when the scheduler returns null for
            // the task id.
            return result.Value;
        }

        public async Task<int> CreateSetDevicePropertiesTask(int viewId, string createdByUserLogin, SetDevicePropertiesRequest properties)
        {
            DeviceService.FixUpdateConnectionParameters(properties.ConnectionParams);

            var parameters = JsonConvert.SerializeObject(properties);
            // The task targets a view id rather than a device list, so which devices it covers is
            // resolved from the view.
            var scheduleTaskRequest = ScheduleTaskRequestHelper.CreateScheduleTaskRequest(viewId, createdByUserLogin,
                new List<OperationType>() { OperationType.SetDeviceProperties }, parameters, false);

            var result = await TaskManagerClient.Value.ScheduleTask(scheduleTaskRequest);

            return result;
        }

        /// <summary>
        /// Encrypts the four passwords in place and does nothing when connectionParams is null; it
        /// must run exactly once per request, since a second call would encrypt the already
        /// encrypted values.
        /// </summary>
        private static void FixUpdateConnectionParameters(UpdateDeviceConnectionParams connectionParams)
        {
            if (connectionParams != null)
            {
                connectionParams.LoginPassword = Encryption.Encrypt(connectionParams.LoginPassword);
                connectionParams.SnmpV3Password = Encryption.Encrypt(connectionParams.SnmpV3Password);
                connectionParams.SnmpV3PrivacyPassword = Encryption.Encrypt(connectionParams.SnmpV3PrivacyPassword);
                connectionParams.CommandCenterPassword = Encryption.Encrypt(connectionParams.CommandCenterPassword);
            }
        }

        public IEnumerable<DeviceBaseInfoLight> GetDeviceJalrovikOnlineBaseInfo()
        {
            return DeviceDataAccess.Value.GetDeviceJalrovikOnlineBaseInfo();
        }

        public bool DevicesExists()
        {
            return DeviceDataAccess.Value.DevicesExists();
        }

        public IEnumerable<string> GetLocalAgentDevices(IEnumerable<string> deviceIds)
        {
            return DeviceDataAccess.Value.GetLocalAgentIds(deviceIds);
        }

        public void HandleObrovikStartedEvent()
        {
            // Schedules a base-info polling task for every imported device, with no user login
            // attached.
            var ids = DeviceDataAccess.Value.GetImportedDeviceIds();
            CreateDevicePropertiesPollingTask(ids, null, new[] { OperationType.GetDeviceBaseInfo });
        }

        /// <summary>
        /// Using to get device ids than not pure ip, but domain
        /// </summary>
        /// <param name="ips"></param>
        /// <returns></returns>
        public IEnumerable<string> GetDeviceIdsForIps(List<string> ips)
        {
            // Passes the ip list with a false flag to the data layer; the returned ids may belong
            // to devices reached by domain name rather than plain IP.
            return DeviceDataAccess.Value.GetDeviceIds(ips, false);
        }


        public async Task<UploadFileResponse<DeviceAdminAuthCsvColumnType>> ImportAdminPasswords(IFormFile file)
        {
            CommunicationPasswordsImporter csvPasswordsImporter = new CommunicationPasswordsImporter();


            // Reads the uploaded CSV to build a column map with example rows; an unreadable file
            // returns null and nothing is stored.
            var importMap = csvPasswordsImporter.GetMapExample(file);

            if (importMap == null)
            {
                return null;
            }

            // When there is exactly one example, the column at index 1 is preset as the admin
            // password column.
            if (importMap.Examples.Count() == 1)
            {
                importMap.Map[1] = DeviceAdminAuthCsvColumnType.DeviceAdminPassword;
            }

            var response = importMap;

            // The file is kept in storage so that SetPasswordsCSV can read it later by this
            // FileId; callers run this method first and then send the id with their final column
            // mapping.
            response.FileId = await AddFileToFileStorage(file);

            return response;
        }

        /// <summary>
        /// Reads previously uploaded sources and stores information to the database
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<DeviceAuthSettingsUpdated> SetPasswordsCSV(ImportRequest<int> request)
        {
            var file = FileStorage.Value.RetrieveFile(request.FileId).Result;
            var values = new Dictionary<string, string>();
            var csvDevicePasswordsImporter = new CommunicationPasswordsImporter();
            var deviceAuthSettingsUpdated = new DeviceAuthSettingsUpdated();

            IList<IList<string>> records = null;
            int columnNumberOfSerial = 0;
            int columnNumberOfPassword = 0;

            // ReadFile returns the parsed records together with the indexes of the serial-number
            // and password columns chosen by the mapping, or null when nothing could be read.
            var csv = csvDevicePasswordsImporter.ReadFile(file.FileStream, request.Mapping);

            if (csv != null)
            {
                records = csv.Item1;
                columnNumberOfSerial = csv.Item2;
                columnNumberOfPassword = csv.Item3;

                if (records.Count() > 0)
                {
                    foreach (var record in records)
                    {
                        // A row is used only when it has a cell at both indexes; with serial at 0
                        // and password at 2, a row needs at least three cells.
                        if (record != null && record.Any() && record.Count() > Math.Max(columnNumberOfSerial, columnNumberOfPassword))
                        {
                            // When a serial number appears more than once, the last row's password
                            // wins.
                            if (values.ContainsKey(record[columnNumberOfSerial]))
                            {
                                values[record[columnNumberOfSerial]] = record[columnNumberOfPassword];
                            }
                            else
                            {
                                values.Add(record[columnNumberOfSerial], record[columnNumberOfPassword]);
                            }
                        }
                    }

                    // Import runs whenever the file had at least one record, even if every row was
                    // skipped and the dictionary is empty; otherwise IsAtLeastOneDeviceUpdated
                    // stays false.
                    deviceAuthSettingsUpdated.IsAtLeastOneDeviceUpdated = DeviceDataAccess.Value.ImportPasswords(values);
                }
            }

            // The stored upload is removed after processing, whether or not any device was
            // updated.
            if (request.FileId != null)
            {
                await FileStorage.Value.DeleteFile(request.FileId);
            }

            return deviceAuthSettingsUpdated;
        }

        public Task<DeviceStatus> GetStatus(string deviceId)
        {
            // If the data layer returns no entry, FirstOrDefault yields a default pair and the
            // status is null.
            return Task.FromResult(DeviceDataAccess.Value.GetDeviceStatuses(new List<string> { deviceId }).FirstOrDefault().Value);
        }

        public Task<(bool isSuccess, DeviceTags tags, int statusCode)> UpdateTags(string deviceId, DeviceTags tags, int tagsOperationType)
        {
            // Null or invalid tags get status 422 and are echoed back unchanged, without touching
            // the store.
            if (tags == null || !tags.IsValidData())
            {
                Logger.Value.LogWarning("UpdateTags(): invalid tags for device {0}", LogProtector.Hash(deviceId));
                return Task.FromResult((false, tags, StatusCodes.Status422UnprocessableEntity));
            }

            var isSuccess = UpdateDeviceTags(deviceId, tags.Tags, tagsOperationType);
            // The data layer's boolean maps to 200 or 500; the tags returned are the ones from the
            // request.
            return Task.FromResult((isSuccess, tags, isSuccess ? StatusCodes.Status200OK : StatusCodes.Status500InternalServerError));
        }

        public async Task<MultipleDevicesSupportedFunctionality> GetSupportedFunctionality(int viewId)
        {
            // Throws when the view does not exist, because GetDeviceIdsForView does.
            var deviceIds = await GetDeviceIdsForView(viewId);
            return IoC.Instance().Get<IDeviceFilterService>().GetFunctionalitySupportedByAtLeastOneDevice(deviceIds);
        }

        private async Task<string> AddFileToFileStorage(IFormFile source)
        {
            // The read stream is disposed only after StoreFile completes, so storage has to finish
            // reading it before this method returns.
            using (var stream = source.OpenReadStream())
            {
                var result = await FileStorage.Value.StoreFile(new FileDescriptor
                {
                    FileStream = stream,
                    FileType = FileType.CsvImport,
                    FriendlyFileName = "import_deviceCommunciation_passwords.csv"
                });

                return result.UniqueFileIdentifier;
            }
        }

        /// <summary>
        /// Changes the request in place and returns the same object, or null for a null request.
        /// For example, DevicesPerPage 8000, PageNumber 0 and Order "asc" become 5000, 1 and "ASC";
        /// an undefined SortColumn becomes ModelName. Only the upper bound of DevicesPerPage is
        /// clamped.
        /// </summary>
        private GetDevicesRequest GetValidatedRequest(GetDevicesRequest request)
        {
            if (request != null)
            {
                if (request.DevicesPerPage > MaxDevicesPerPage)
                {
                    request.DevicesPerPage = MaxDevicesPerPage;
                }

                if (request.PageNumber < 1)
                {
                    request.PageNumber = 1;
                }

                if (!Enum.IsDefined(typeof(ColumnsTypes), request.SortColumn))
                {
                    request.SortColumn = ColumnsTypes.ModelName;
                }

                // The comparison is case-sensitive, so any order other than exactly "ASC" or
                // "DESC" becomes "ASC".
                if (request.Order != "ASC"
                    && request.Order != "DESC")
                {
                    request.Order = "ASC";
                }

                Logger.Value.LogDebug($"ValidateGetDeviceRequest(): {request}");
                return request;
            }

            return null;
        }

        [Obsolete]
        public Task<DevicePage> GetDevicesDeprecated(int viewId, Deprecated.GetDevicesRequest request, string userLanguage)
        {
            var validateRequest = new GetDevicesRequest
            {
                PageNumber = request.PageNumber,
                DevicesPerPage = request.DevicesPerPage,
                SortColumn = request.SortColumn,
                Order = request.Order
            };

            // Converts the old parallel arrays into one search expression: the i-th column is
            // paired with Conditions[i] and SearchValues[i], so both arrays must be at least as
            // long as SearchColumns, or an index error is thrown.
            if (request.SearchColumns != null && request.SearchColumns.Any())
            {
                var criterias = request.SearchColumns.Select((column, i) => new Filter<SearchColumnTypes>()
                {
                    Property = column.GetSearchExpressionColumn(),
                    Condition = request.Conditions[i],
                    Value = request.SearchValues[i]
                }).ToList();

                // MatchAllCriteria selects an AND of all criteria; otherwise any criterion may
                // match.
                validateRequest.SearchExpression = new SearchExpression<SearchColumnTypes>()
                {
                    ExpressionType = request.MatchAllCriteria ? ExpressionType.And : ExpressionType.Or,
                    SearchType = SearchType.SearchColumns,
                    Criterias = criterias
                };
            }

            // The converted request goes through the current paged GetDevices, so validation and
            // license-based column removal apply to it.
            return GetDevices(viewId, validateRequest, userLanguage);
        }

        [Obsolete]
        public Task<DevicePage> GetDevicesDeprecated(int viewId, Deprecated.GetDevicesWithSpecificColumnsRequest request, string userLanguage)
        {
            var validateRequest = new GetDevicesWithSpecificColumnsRequest
            {
                PageNumber = request.PageNumber,
                DevicesPerPage = request.DevicesPerPage,
                SortColumn = request.SortColumn,
                Order = request.Order,
                Columns = request.Columns
            };

            if (request.SearchColumns != null && request.SearchColumns.Any())
            {
                var criterias = request.SearchColumns.Select((column, i) => new Filter<SearchColumnTypes>()
                {
                    Property = column.GetSearchExpressionColumn(),
                    Condition = request.Conditions[i],
                    Value = request.SearchValues[i]
                }).ToList();

                validateRequest.SearchExpression = new SearchExpression<SearchColumnTypes>()
                {
                    ExpressionType = request.MatchAllCriteria ? ExpressionType.And : ExpressionType.Or,
                    SearchType = SearchType.SearchColumns,
                    Criterias = criterias
                };
            }

            // Goes to the specific-columns GetDevices, which skips paging validation and keeps the
            // requested columns plus their dependents.
            return GetDevices(viewId, validateRequest, userLanguage);
        }

        [Obsolete]
        public Task<DevicePage> SearchDevicesDeprecated(int viewId, Deprecated.AdvancedSearchRequest request, string userLanguage)
        {
            var validateRequest = new GetDevicesRequest
            {
                PageNumber = request.PageNumber,
                DevicesPerPage = request.DevicesPerPage,
                SortColumn = request.SortColumn,
                Order = request.Order
            };

            if (request.SearchColumns != null && request.SearchColumns.Any())
            {
                var criterias = request.SearchColumns.Select((column, i) => new Filter<SearchColumnTypes>()
                {
                    Property = column.GetSearchExpressionColumn(),
                    Condition = request.Conditions[i],
                    Value = request.SearchValues[i]
                }).ToList();

                // Same conversion as the plain device list, but marked as an advanced search.
                validateRequest.SearchExpression = new SearchExpression<SearchColumnTypes>()
                {
                    ExpressionType = request.MatchAllCriteria ? ExpressionType.And : ExpressionType.Or,
                    SearchType = SearchType.AdvancedSearch,
                    Criterias = criterias
                };
            }

            return GetDevices(viewId, validateRequest, userLanguage);
        }

        [Obsolete]
        public Task<DevicePage> SearchDevicesDeprecated(int viewId, Deprecated.AdvancedSearchWithSpecificColumnsRequest request, string userLanguage)
        {
            var validateRequest = new GetDevicesWithSpecificColumnsRequest
            {
                PageNumber = request.PageNumber,
                DevicesPerPage = request.DevicesPerPage,
                SortColumn = request.SortColumn,
                Order = request.Order,
                Columns = request.Columns
            };

            if (request.SearchColumns != null && request.SearchColumns.Any())
            {
                var criterias = request.SearchColumns.Select((column, i) => new Filter<SearchColumnTypes>()
                {
                    Property = column.GetSearchExpressionColumn(),
                    Condition = request.Conditions[i],
                    Value = request.SearchValues[i]
                }).ToList();

                validateRequest.SearchExpression = new SearchExpression<SearchColumnTypes>()
                {
                    ExpressionType = request.MatchAllCriteria ? ExpressionType.And : ExpressionType.Or,
                    SearchType = SearchType.AdvancedSearch,
                    Criterias = criterias
                };
            }

            return GetDevices(viewId, validateRequest, userLanguage);
        }

        [Obsolete]
        public Task<DevicePage> GetDevicesAllColumnsDeprecated(int viewId, Deprecated.GetDevicesRequest request, string userLanguage)
        {
            var validateRequest = new GetDevicesRequest
            {
                PageNumber = request.PageNumber,
                DevicesPerPage = request.DevicesPerPage,
                SortColumn = request.SortColumn,
                Order = request.Order
            };

            if (request.SearchColumns != null && request.SearchColumns.Any())
            {
                var criterias = request.SearchColumns.Select((column, i) => new Filter<SearchColumnTypes>()
                {
                    Property = column.GetSearchExpressionColumn(),
                    Condition = request.Conditions[i],
                    Value = request.SearchValues[i]
                }).ToList();

                validateRequest.SearchExpression = new SearchExpression<SearchColumnTypes>()
                {
                    ExpressionType = request.MatchAllCriteria ? ExpressionType.And : ExpressionType.Or,
                    SearchType = SearchType.SearchColumns,
                    Criterias = criterias
                };
            }

            // Hands on to GetDevicesAllColumns, which queries every column regardless of the
            // request.
            return GetDevicesAllColumns(viewId, validateRequest, userLanguage);
        }

        private async Task<ViewModel> GetView(int viewId)
        {
            // Views are looked up together with the current feature set, so the same id may
            // resolve to nothing under another feature set; the result may be null.
            return IoC.Instance().Get<IViewDataAccess>().GetView(viewId, curFeatureSet);
        }

        private void CheckDeviceRemoteSettingsLock(ViewModel view)
        {
            // The lock columns are removed only when the license feature is known and reported as
            // not activated; a null feature status leaves the columns unchanged.
            var licenseFeature = LicensedFeatureSupport.Value.isFeatureActivated(OBROVIK.Utility.FeatureSupport.Feature.R010DeviceDetailsView);
            if (licenseFeature != null && !licenseFeature.isActivated && view?.Columns != null)
            {
                // Assigns a new filtered list to the view, so the caller's column order is kept
                // without the two lock columns.
                view.Columns = view.Columns.Where(t => t != ColumnsTypes.IsRemoteServiceSettingsLock && t != ColumnsTypes.RemoteServiceSettingsLockStatus).ToList();
            }
        }

        /// <summary>
        /// Maps column ids to database names in order and then appends companion columns: IpAddress
        /// brings IsLocalDeviceAgent and IdManufacturer brings Brand. For example, [IpAddress,
        /// ModelName] gives the names for IpAddress, ModelName and IsLocalDeviceAgent. Duplicate
        /// ids are not merged, and an unmapped id throws KeyNotFoundException.
        /// </summary>
        private List<string> GetColumns(IEnumerable<ColumnsTypes> columnIds)
        {
            var columns = new List<string>();

            foreach (var columnId in columnIds)
            {
                columns.Add(ColumnIdToDbNameConverter.Map[columnId]);
            }

            if (columns.Contains(ColumnIdToDbNameConverter.Map[ColumnsTypes.IpAddress]) &&
                !columns.Contains(ColumnIdToDbNameConverter.Map[ColumnsTypes.IsLocalDeviceAgent]))
            {
                columns.Add(ColumnIdToDbNameConverter.Map[ColumnsTypes.IsLocalDeviceAgent]);
            }

            if (columns.Contains(ColumnIdToDbNameConverter.Map[ColumnsTypes.IdManufacturer]) &&
                !columns.Contains(ColumnIdToDbNameConverter.Map[ColumnsTypes.Brand]))
            {
                columns.Add(ColumnIdToDbNameConverter.Map[ColumnsTypes.Brand]);
            }

            return columns;
        }

        /// <summary>
        /// Groups devices by the device file of their model (base model preferred), so models that
        /// share a device file land in one group.
        /// </summary>
        private IEnumerable<GroupedDevicesBaseInfoLight> GetGroupedByModelDevices(IEnumerable<string> deviceIds)
        {
            var devices = GetDeviceBaseInfoLight(deviceIds);
            var devicesByDevFile = new Dictionary<string, List<DeviceBaseInfoLight>>();

            foreach (var device in devices)
            {
                string modelName = device.BaseModelName ?? device.ModelName;
                string devFile = ModelHandler.getModelHandler().getModel(modelName).DevFile;
                if (!devicesByDevFile.ContainsKey(devFile))
                {
                    devicesByDevFile.Add(devFile, new List<DeviceBaseInfoLight>());
                }
                devicesByDevFile[devFile].Add(device);
            }

            var groups = devicesByDevFile.Select(pair => pair.Value);
            var result = new List<GroupedDevicesBaseInfoLight>();

            foreach (IEnumerable<DeviceBaseInfoLight> group in groups)
            {
                // The group name lists each distinct model name once; two devices of models A and
                // one of model B sharing a file give "A, B".
                string groupName = string.Join(", ", group.Select(device => device.ModelName).Distinct());
                result.Add(new GroupedDevicesBaseInfoLight()
                {
                    GroupName = groupName,
                    Devices = group
                });
            }

            return result;
        }

        private string ReplaceIPv6ScopeToEncodedSignature(string ip)
        {
            // Everything from the '%' scope separator on is dropped, since the zone index is not
            // used in the URL host.
            var scopeDelimiterIndex = ip.IndexOf('%');

            if (scopeDelimiterIndex >= 0)
            {
                ip = ip.Remove(scopeDelimiterIndex);
            }

            // IPv6 addresses are wrapped in brackets so they can appear as a URL host; parsing
            // throws FormatException if the text is not an IP address.
            if (System.Net.IPAddress.Parse(ip).AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                ip = $"[{ip}]";
            }

            return ip;
        }

        /// <summary>
        /// Returns null when the model has no supported type, an empty array when the type has no
        /// parameter list, and otherwise the parameter values cast to strings.
        /// </summary>
        private string[] GetSupportedSnmVersion3Parameter(int idManufacturer, string model)
        {
            var uiController = UiModelHandler.getUiModelHandler();
            var type = uiController.getSupportedType(idManufacturer, model);

            if (string.IsNullOrEmpty(type))
            {
                return null;
            }

            var parameter = uiController.getSupportedParameter(idManufacturer, type);

            if (parameter == null)
            {
                return new string[0];
            }

            return parameter.Cast<string>().ToArray();
        }

        /// <summary>
        /// Turns the auth method labels into AuthProtocol names, so "SHA-256" becomes the text of
        /// AuthProtocol.SHA256; labels that are not recognised are passed through unchanged, and
        /// the null and empty results are passed on as they are.
        /// </summary>
        private string[] GetSupportedSnmpV3AuthMethods(int idManufacturer, string model)
        {
            var sharedType = GetSupportedSnmVersion3Parameter(idManufacturer, model);

            if (sharedType == null)
            {
                return null;
            }

            if (sharedType.Length == 0)
            {
                return sharedType;
            }

            List<string> result = new List<string>();

            foreach (var value in sharedType)
            {
                switch (value)
                {
                    case "MD5":
                        result.Add(AuthProtocol.MD5.ToString());
                        break;
                    case "SHA1":
                        result.Add(AuthProtocol.SHA1.ToString());
                        break;
                    case "SHA-224":
                        result.Add(AuthProtocol.SHA224.ToString());
                        break;
                    case "SHA-256":
                        result.Add(AuthProtocol.SHA256.ToString());
                        break;
                    case "SHA-384":
                        result.Add(AuthProtocol.SHA384.ToString());
                        break;
                    case "SHA-512":
                        result.Add(AuthProtocol.SHA512.ToString());
                        break;
                    default:
                        result.Add(value);
                        break;
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Returns false only for an exact, case-sensitive match with one of the listed model
        /// names; a null or empty model counts as true, and so does any model not listed.
        /// </summary>
        private bool IsOfficeDevice(string model)
        {
            if (string.IsNullOrEmpty(model))
            {
                return true;
            }
            var pageWideModelNames = new List<string>
            {
                "ECOSYS MA2600cwfx", "ECOSYS MA2600cfx",
                "ECOSYS MA2600cwx", "ECOSYS PA2600cwx",
                "ECOSYS PA2600cx", "ECOSYS MA2101cwfx",
                "ECOSYS MA2101cfx", "ECOSYS PA2101cwx",
                "ECOSYS PA2101cx", "ECOSYS MA2600cwfx(J)",
                "ECOSYS PA2600cwx(J)",
                "ECOSYS MA4000x","ECOSYS MA4000fx","ECOSYS MA4000wfx", "ECOSYS MA4000wifx",
                "ECOSYS PA4000x","ECOSYS PA4000wx","ECOSYS MA4000wfx(J)", "ECOSYS MA4000wifx(J)",
                "ECOSYS PA4000wx(J)"
            };

            return !pageWideModelNames.Contains(model);
        }

    }
}
