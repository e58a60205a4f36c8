/*
 * Exposes the HTTP endpoints that build, load, save and apply automatic configuration templates
 * for devices, behind authorization and a manager-role check. The create endpoints return fresh
 * blank models, filling collections with empty lists and presetting a few defaults, so a client
 * can fill them in. The load, upload, template and apply endpoints check their input and pass it
 * on to IAutomaticConfigurationService. Templates travel as zip packages: LoadFromFile parses an
 * upload, verifies its checksum and rejects templates with no usable section, and SaveToFile
 * returns a service-built stream as a download. ApplyConfigurationToDevices and
 * RetrieveConfigurationFromDevice add the caller's login, read through IAuthService, before
 * handing off. Retrieval goes to the separate retrieving service.
 */
using VELRITIX.DataAccess.Data.Enums;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Device.Filters.Attributes;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.Models;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using VELRITIX.Utility.FeatureSupport.PropertyAccessor.AutomaticConfiguration;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.Enums.Devices;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Manager.AutomaticConfiguration.Controllers
{
	/// <summary>
	/// AutomaticConfiguration API Controller
	/// </summary>
	[Authorize]
	[ApplicationRoute(typeof(AutomaticConfigurationServiceDescriptor))]
	[UnhandledExceptionFilter(typeof(AutomaticConfigurationController))]
	[RoleAuthorization(UserRoles.Manager)]
	public class AutomaticConfigurationController : Controller
	{
		private readonly ILogger<AutomaticConfigurationController> logger;
		/// <summary>
		/// Every endpoint that does more than build a blank template calls this service, except
		/// RetrieveConfigurationFromDevice.
		/// </summary>
		private readonly IAutomaticConfigurationService service;
		/// <summary>
		/// Used only to read the calling user's login, which the apply and retrieve endpoints pass
		/// along with their requests.
		/// </summary>
		private readonly IAuthService authService;
		/// <summary>
		/// Used only by RetrieveConfigurationFromDevice.
		/// </summary>
		private readonly IAutomaticConfigurationRetrievingService retrievingService;

		/// <summary>
		/// AutomaticConfigurationController default Constructor
		/// </summary>
		/// <param name="logger"></param>
		/// <param name="service"></param>
		/// <param name="authService"></param>
		/// <param name="retrievingService"></param>
		public AutomaticConfigurationController(
			ILogger<AutomaticConfigurationController> logger,
			IAutomaticConfigurationService service,
			IAuthService authService,
			IAutomaticConfigurationRetrievingService retrievingService)
		{
			// Only logger and service are rejected when null. The other two dependencies are
			// stored as passed.
			if (logger is null)
			{
				throw new ArgumentNullException(nameof(logger));
			}
			if (service is null)
			{
				throw new ArgumentNullException(nameof(service));
			}

			this.logger = logger;
			this.service = service;
			this.authService = authService;
			this.retrievingService = retrievingService;
		}

		#region DeviceSettings

		/// <summary>
		/// Creates and gets an blank configuration template for DeviceSettings
		/// </summary>
		/// <returns></returns>
		[HttpGet]
		[Route("device-settings/create")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(DeviceSettingsConfigurationInfo))]
		public IActionResult CreateNewDeviceSettings()
		{
			// A default-constructed model is the whole template, so its constructor decides the
			// starting values a client sees.
			return new ObjectResult(new DeviceSettingsConfigurationInfo());
		}

		/// <summary>
		///	Loads the device settings from the device sections
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		[HttpGet]
		[Route("device-settings/load/{deviceId}")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(DeviceSettingsConfigurationInfo))]
		[DeviceStatus(nameof(deviceId), strictlyLocal: true)]
		public async Task<IActionResult> LoadDeviceSettingsFromDevice(string deviceId)
		{
			// Only DeviceSettings is taken from the service result and placed in a new info
			// object. Every other property of the response keeps its default value.
			var result = await this.service.LoadDeviceSettingsFromDevice(deviceId);
			return new ObjectResult(new DeviceSettingsConfigurationInfo()
			{
				DeviceSetting = result.DeviceSettings
			});
		}

		#endregion

		#region AddressBook

		/// <summary>
		/// Creates a new AddressBook
		/// </summary>
		/// <returns></returns>
		[HttpGet]
		[Route("address-book/create")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(AddressBookConfigurationInfo))]
		public IActionResult CreateNewAddressBook()
		{
			// Empty lists are used instead of null, so the template reaches the client with empty
			// contact, group and one-touch key collections that can be appended to.
			var contacts = new List<PersonalAddressValue>();
			var groups = new List<GroupAddressValue>();
			var keys = new List<OneTouchKeyValue>();

			var addressBook = new AddressBook
			{
				Contacts = contacts,
				Groups = groups,
				Keys = keys
			};

			// The blank address-book template presets MergingOptions.Append as its merge mode.
			return new ObjectResult(new AddressBookConfigurationInfo()
			{
				MergingOptions = MergingOptions.Append,
				AddressBook = addressBook
			});
		}

		/// <summary>
		/// Loads the address book from a device
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		[HttpGet]
		[Route("address-book/load/{deviceId}")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(int))]
		[DeviceStatus(nameof(deviceId), strictlyLocal: true)]
		public async Task<IActionResult> LoadAddressBookFromDevice(string deviceId)
		{
			// The response is declared as an int. The address-book/result/{taskId} route takes an
			// int and returns the AddressBookConfigurationInfo, so the two routes are used as a
			// pair.
			return new ObjectResult(await this.service.LoadAddressBookFromDevice(deviceId));
		}

		/// <summary>
		/// Gets the address book result
		/// </summary>
		/// <param name="taskId"></param>
		/// <returns></returns>
		[HttpGet]
		[Route("address-book/result/{taskId}")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(AddressBookConfigurationInfo))]
		public async Task<IActionResult> GetAddressBookResults(int taskId)
		{
			// No range check is made on taskId here. The value goes to the service as given.
			return new ObjectResult(await this.service.GetAddressbookResult(taskId));
		}

		#endregion

		#region DeviceRestart

		/// <summary>
		/// Creates and gets an blank configuration template for DeviceRestart
		/// </summary>
		/// <returns></returns>
		[HttpGet]
		[Route("device-restart/create")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(DeviceRestartConfigurationInfo))]
		public IActionResult CreateNewDeviceRestart()
		{
			// Blank template built by the default constructor, with no presets added here.
			return new ObjectResult(new DeviceRestartConfigurationInfo());
		}

		#endregion

		#region TCP Data

		/// <summary>
		/// Creates and gets an blank configuration template for tcp send data
		/// </summary>
		/// <returns></returns>
		[HttpGet]
		[Route("tcp-send-data/create")]
		[Versions(IntroducedVersions.Version10)]
		[Produces(typeof(TcpSendDataConfigurationInfo))]
		public IActionResult CreateNewTCPSendData()
		{
			// Blank template only. The data file itself is supplied separately through
			// tcp-send-data/upload.
			return new ObjectResult(new TcpSendDataConfigurationInfo());
		}

		/// <summary>
		/// Upload data to device for sending TCP data
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>	
		[HttpPost]
		[Route("tcp-send-data/upload")]
		[Versions(IntroducedVersions.Version10)]
		[Produces(typeof(int))]
		public async Task<IActionResult> UploadData(IFormFile data)
		{
			// Whatever UploadData returns is wrapped in the 200 response as is.
			return new OkObjectResult(await service.UploadData(data));
		}

		#endregion

		#region HyPAS Application Management

		/// <summary>
		/// Creates and gets an blank configuration template for HyPAS
		/// </summary>
		/// <returns></returns>
		[HttpGet]
		[Route("application-management/create")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(HyPASConfigurationInfo))]
		public IActionResult CreateNewApplicationManagement()
		{

			// Each parameter object gets an empty list, so the activate, install and deactivate
			// sections all exist in the template with no entries.
			var activateParameters = new ActivateParameters(new List<ActivateApplicationInfo>());
			var installParameters = new InstallParameters(new List<HyPASApplicationInfo>());
			var deactivateParameters = new DeactivateParameters(new List<DeactivateHypasApplication>());
			var model = new HyPASApplicationTaskModel
			{
				ActivateParameters = activateParameters,
				InstallParameters = installParameters,
				DeactivateParameters = deactivateParameters
			};
			// Only HyPASModel is set; other properties of the info object keep their defaults.
			return new ObjectResult(new HyPASConfigurationInfo
			{
				HyPASModel = model,
			});
		}

		/// <summary>
		/// Accepts upload a .hypas package to the Admin Device Memory
		/// </summary>
		/// <param name="hypasPackage"></param>
		/// <returns></returns>	
		[HttpPost]
		[Route("application-management/upload")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(int))]
		public async Task<IActionResult> UploadHypasPackage(IFormFile hypasPackage)
		{
			// The uploaded package is passed to the service unchanged, and whatever the service
			// returns is wrapped in a 200 response.
			return new OkObjectResult(await this.service.UploadHypas(hypasPackage));
		}

		#endregion

		#region Optional Functions Management

		/// <summary>
		/// Returns an optional-functions template whose ActivationInfo is an empty list rather than
		/// null.
		/// </summary>
		[HttpGet]
		[Route("optional-functions-management/create")]
		[Versions(IntroducedVersions.Version09)]
		[Produces(typeof(OptionalFunctionsConfigurationInfo))]
		public IActionResult CreateNewOptionalFunctionManagement()
		{
			return new ObjectResult(new OptionalFunctionsConfigurationInfo
			{
				ActivationInfo = new List<ActivationInfo>()
			});
		}

        #endregion

        #region Firmware Upgrade

        /// <summary>
        /// Creates and gets an blank configuration template for Firmware Upgrade
        /// </summary>
        /// <returns></returns>
        [HttpGet]
		[Route("firmware-upgrade/create")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(FirmwareUpgradeConfigurationInfo))]
		public IActionResult CreateNewFirmwareUpgrade()
		{
			// Blank firmware template. The package and target devices are sent later through
			// firmware-upgrade/upload.
			return new ObjectResult(new FirmwareUpgradeConfigurationInfo());
		}

		/// <summary>
		/// Accepts upload a .zip package to the Admin Device Memory
		/// </summary>
		/// <param name="package"></param>
		/// <param name="deviceIds"></param>
		/// <returns></returns>	
		[HttpPost]
		[Route("firmware-upgrade/upload")]
		[Versions(IntroducedVersions.Version17)]
		[Produces(typeof(int))]
		[DeviceStatusFromForm("deviceIds", strictlyLocal: true)]
		public async Task<IActionResult> UploadFirmware(IFormFile package, [FromForm] string deviceIds)
		{
			// deviceIds arrives as one comma-separated form field, and empty entries are dropped.
			// For example, "a,,b," gives ["a","b"] and "" gives an empty array. Spaces are kept,
			// so "a, b" gives "a" and " b".
			var devices = deviceIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			return new OkObjectResult(await this.service.UploadFile(package, devices));
		}

		#endregion

		#region CertificateManagement

		/// <summary>
		/// Creates and gets an blank configuration template for Certificate Settings
		/// </summary>
		/// <returns></returns>
		[HttpGet]
		[Route("certificate-management/create")]
		[Versions(IntroducedVersions.Version09)]
		[Produces(typeof(DeviceSettingsConfigurationInfo))]
		public IActionResult CreateNewCertificateSettings()
		{
			// Returns a default CertificateConfigurationInfo with no presets.
			return new ObjectResult(new CertificateConfigurationInfo());
		}

		#endregion

		#region TaskDefinition

		/// <summary>
		/// Creates and gets an blank configuration template for Task Definition
		/// </summary>
		/// <returns></returns>
		[HttpGet]
		[Route("task-definition/create")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(TaskDefinitionConfigurationInfo))]
		public IActionResult CreateNewTaskDefinition()
		{

			// The blank task definition presets a persistent, run-once schedule with empty name
			// and description. Its trigger is set to property changes in triggered mode, with
			// TrackedProperty.None as the tracked property.
			var query = new ScheduleTaskRequest
			{
				TriggerDefinition = new TriggerDefinition
				{
					PropertyName = OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.TrackedProperty.None,
					TriggerEvent = OBROVIK.Utility.DomainModel.TaskManager.Enum.TriggerEventType.PropertyChanges,
					TriggerSetting = OBROVIK.Utility.DomainModel.TaskManager.Enum.TriggerSettings.Triggered
				},
				TaskName = string.Empty,
				Description = string.Empty,
				Persistent = true,
				Schedule = OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskTrigger.Once
			};
			return new ObjectResult(new TaskDefinitionConfigurationInfo
			{
				TaskDefinition = query,
            });
		}


		#endregion

		#region Templates

		/// <summary>
		/// Opens an existing template in form of a zip file
		/// </summary>
		/// <param name="deviceIds"></param>
		/// <param name="configurationPackage"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		[HttpPost]
		[Route("template/load")]
		[Versions(IntroducedVersions.Version17)]
		[ApiExplorerSettings(IgnoreApi = true)]
		[Produces(typeof(AutomaticConfigurationTemplate))]
		public IActionResult LoadFromFile([FromForm] string deviceIds, [FromForm] IFormFile configurationPackage, string password)
		{
			// A missing package is rejected before deviceIds is split or the service is called.
			if (configurationPackage == null)
			{
				this.logger.LogWarning("LoadFromFile. Invalid package");
				return new BadRequestObjectResult("str_msg_upload-file-invalid-package");
			}

			// Splits the device list the same way as UploadFirmware: comma-separated, with empty
			// entries removed.
			var devices = deviceIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

			AutomaticConfigurationTemplate model;
			try
			{
				// The checksum is validated only after a non-null model is parsed, using the same
				// file and password. A null model skips the check and is rejected by the emptiness
				// test below.
				model = this.service.LoadFromFile(configurationPackage, devices, password);
				if (model != null && !this.service.ValidateChecksum(configurationPackage, password))
				{
					return new BadRequestObjectResult("str_msg_upload-file-invalid-checksum");
				}
			}
			catch (TimeoutException exp)
			{
				// Timeouts are caught ahead of the general handler so they get their own message
				// key. Both handlers log the message, stack trace and inner exception as three
				// separate entries and answer 400.
				this.logger.LogError($"LoadFromFile() Exception Message: {exp.Message}");
				this.logger.LogError($"LoadFromFile() Exception Stack Trace: {exp.StackTrace}");
				this.logger.LogError($"LoadFromFile() Exception Inner Exception: {exp.InnerException}");
				return new ObjectResult("str_msg_could-not-upload-file")
				{
					StatusCode = 400
				};
			}
			catch (Exception exp)
			{
				// Any other parse failure returns the same message key as a template with no
				// usable section. Clients therefore see one response for both cases.
				this.logger.LogError($"LoadFromFile() Exception Message: {exp.Message}");
				this.logger.LogError($"LoadFromFile() Exception Stack Trace: {exp.StackTrace}");
				this.logger.LogError($"LoadFromFile() Exception Inner Exception: {exp.InnerException}");
				return new ObjectResult("LBL_DEVICE_SETTINGS_INVALID_FILE")
				{
					StatusCode = 400
				};
			}

			// A template is rejected when every listed section is absent. DeviceSettingsInfo also
			// counts as absent when DeviceSetting is null or empty, and
			// DeviceUsersConfigurationInfo when its SubmitModel is null. JobAccountingInfo counts
			// as absent when it is null or when Settings is non-null with null Values. A
			// JobAccountingInfo with null Settings counts as content. For example, a file holding
			// only DeviceSettingsInfo with zero settings is rejected, while one with a single
			// setting passes.
			if (model is null || (
				model.TaskDefinitionInfo == null &&
				model.AddressBookInfo == null &&
				model.DepartmentalAddressBookInfo == null &&
				(model.DeviceSettingsInfo == null || model.DeviceSettingsInfo?.DeviceSetting == null || model.DeviceSettingsInfo?.DeviceSetting.Any() == false) &&
				model.FirmwareUpgradeInfo == null &&
				model.DeviceRestartInfo == null &&
				model.HyPASInfo == null &&
				model.OptionalFunctionsInfo == null &&
				model.CertificateInfo == null &&
				model.MessageBoardInfo == null &&
				model.DeviceRegistrationInfo == null &&
				(model.DeviceUsersConfigurationInfo == null || (model.DeviceUsersConfigurationInfo != null && model.DeviceUsersConfigurationInfo.SubmitModel == null)) &&
				model.DocumentBoxInfo == null &&
				model.TcpSendDataInfo == null &&
				model.RemoteServicesSettings == null &&
				model.CloudAccessInfo == null &&
				(model.JobAccountingInfo == null || (model.JobAccountingInfo.Settings != null && model.JobAccountingInfo.Settings.Values == null)) &&
				model.MediaCatalogInfo == null
				))
			{
				return new ObjectResult("LBL_DEVICE_SETTINGS_INVALID_FILE")
				{
					StatusCode = 400
				};
			}

			// The parsed template is returned as is, and the client then edits or submits it.
			return new OkObjectResult(model);
		}

		/// <summary>
		/// Saves the actual template to a file
		/// </summary>
		/// <param name="taskId"></param>
		/// <param name="request"></param>
		/// <returns></returns>
		[HttpPost]
		[Route("template/save")]
		[ApiExplorerSettings(IgnoreApi = true)]
		[IgnoreAntiforgeryToken]
		public IActionResult SaveToFile([FromQuery] int? taskId, [FromBody] SaveAutomaticConfigurationRequest request)
		{
			// Only the configuration model is checked. DeviceIds and taskId go to the service as
			// given.
			if (request.CompleteConfigurationModel is null)
			{
				this.logger.LogWarning("AutomaticConfigurationTemplate is null");
				return new BadRequestObjectResult("AutomaticConfigurationTemplate is null");
			}

			// The download name is AutomaticConfiguration_ followed by the server's local date in
			// yyyyMMdd form.
			var zipFileName = string.Format("AutomaticConfiguration_{0}.zip", DateTime.Now.ToString("yyyyMMdd"));
			MemoryStream stream;
			try
			{
				// The service builds the whole package in memory. Any exception it throws becomes
				// a logged 500 with a message key.
				stream = this.service.SaveToFile(request.CompleteConfigurationModel, request.DeviceIds, taskId);
			}
			catch (Exception exp)
			{
				this.logger.LogError($"SaveToFile() Exception Message: {exp.Message}");
				this.logger.LogError($"SaveToFile() Exception Stack Trace: {exp.StackTrace}");
				this.logger.LogError($"SaveToFile() Exception Inner Exception: {exp.InnerException}");
				return new ObjectResult("str_lbl_InternalError")
				{
					StatusCode = 500
				};
			}

			// Both headers are set before the result is returned. Assigning Set-Cookie through the
			// indexer replaces any Set-Cookie value already on the response.
			this.Response.Headers["Set-Cookie"] = "filedownload=true; path=/";
			this.Response.Headers["Content-Disposition"] = string.Format("attachment; filename={0}", zipFileName);

			// FileStreamResult writes the stream to the response and then disposes it, so the
			// controller does not dispose it. FileDownloadName uses the same zipFileName as the
			// header above.
			return new FileStreamResult(stream, "application/zip") { FileDownloadName = zipFileName };
		}

		#endregion

		/// <summary>
		/// Apply the configuration to the devices
		/// </summary>
		/// <param name="taskId"></param>
		/// <param name="automaticConfigurationTemplate"></param>
		/// <returns></returns>
		[HttpPost]
		[Route("configuration/submit")]
		[Versions(IntroducedVersions.Version12, IntroducedVersions.Version09)]
		[Produces(typeof(int))]
		[DeviceStatus(nameof(automaticConfigurationTemplate))] 
		[ValidateView(nameof(automaticConfigurationTemplate))]
		[CreateScheduledTaskAccess(typeof(AutomaticConfigurationTemplateScheduleAccessor))]
		[CreateTriggeredTaskAccess(typeof(AutomaticConfigurationTemplateScheduleAccessor))]
		public async Task<IActionResult> ApplyConfigurationToDevices([FromQuery] int? taskId, [FromBody] AutomaticConfigurationTemplate automaticConfigurationTemplate)
		{
			// The checks go from the outermost object inward, so each level is dereferenced only
			// after its parent is known to be non-null. Each failure logs a warning and returns
			// its own 400 message.
			if (automaticConfigurationTemplate is null)
			{
				this.logger.LogWarning("automaticConfigurationTemplate is null");
				return new BadRequestObjectResult("automaticConfigurationTemplate cannot be null");
			}
			if (automaticConfigurationTemplate.TaskDefinitionInfo is null)
			{
				this.logger.LogWarning("automaticConfigurationTemplate.TaskDefinitionInfo is null");
				return new BadRequestObjectResult("automaticConfigurationTemplate.taskDefinitionInfo cannot be null");
			}
			if (automaticConfigurationTemplate.TaskDefinitionInfo.TaskDefinition is null)
			{
				this.logger.LogWarning("automaticConfigurationTemplate.TaskDefinitionInfo.TaskDefinition is null");
				return new BadRequestObjectResult("automaticConfigurationTemplate.taskDefinitionInfo.taskDefinition cannot be null");
			}
			// A task must have at least one target. Null and an empty Targets collection are both
			// rejected before the service sees the template.
			if (automaticConfigurationTemplate.TaskDefinitionInfo.TaskDefinition.Targets == null || automaticConfigurationTemplate.TaskDefinitionInfo.TaskDefinition.Targets.Count <= 0)
			{
				this.logger.LogWarning("automaticConfigurationTemplate.TaskDefinitionInfo.TaskDefinition.Targets is null or empty");
				return new BadRequestObjectResult("automaticConfigurationTemplate.taskDefinitionInfo.taskDefinition.targets cannot be null or empty");
			}
			// The login is read only after validation passes and is handed to the service together
			// with the optional taskId.
			string userLogin = authService.GetUserLogin(HttpContext);
			return new OkObjectResult(await this.service.ApplyConfigurationToDevices(taskId, automaticConfigurationTemplate, userLogin));
		}

		/// <summary>
		/// Downloads a config template based on an previous setting of the template
		/// </summary>
		/// <param name="taskId"></param>
		/// <returns></returns>
		[HttpGet]
		[Route("configuration/edit/{taskId}")]
		[Versions(IntroducedVersions.Version08)]
		[Produces(typeof(AutomaticConfigurationTemplate))]
		public async Task<IActionResult> EditConfigurationTask([FromRoute]int taskId)
		{
			// Only negative ids are rejected; zero is passed to the service.
			if (taskId < 0)
			{
				this.logger.LogWarning($"EditConfigurationTask(): taskId is invalid");
				return new BadRequestObjectResult("taskId is invalid");
			}
			var result = await this.service.EditConfigurationTask(taskId);

			// The controller treats a null result from the service as a running task. It logs this
			// at debug level only and answers 400.
			if (result is null)
			{
				this.logger.LogDebug($"EditConfigurationTask(): Task is running");
				return new BadRequestObjectResult("Task is running");
			}
			return new OkObjectResult(result);
		}

        /// <summary>
        /// Retrieve multiset features from device configuration
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="retrievingFeatures"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("configuration/{deviceId}/retrieve")]
        [Versions(IntroducedVersions.Version10)]
        [Produces(typeof(int))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> RetrieveConfigurationFromDevice([FromRoute] string deviceId, [FromBody] HashSet<RetrieveMultisetFeature> retrievingFeatures)
        {
            // A null or empty feature set is rejected, and the same text is both logged and
            // returned.
            if (retrievingFeatures is null || !retrievingFeatures.Any())
            {
                string message = "retrievingFeatures model is null or empty";
				this.logger.LogWarning(message);
                return new BadRequestObjectResult(message);
            }
            // The device id from the route, the caller's login and the feature set go to the
            // retrieving service, and its int result is returned with status 200.
            string userLogin = authService.GetUserLogin(HttpContext);
            return new OkObjectResult(await this.retrievingService.CreateRetrievingFeaturesTask(deviceId, userLogin, retrievingFeatures));
        }
    }
}
