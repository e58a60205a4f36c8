/*
 * Builds one automatic-configuration template for a scheduled task by going through a fixed list
 * of features in turn. For each feature it asks the registry for the matching service and, if one
 * is registered, builds a route from that service's endpoint. It then fetches the feature's
 * settings through GetAutomaticConfigurationInfo with the task's operations, sometimes adding a
 * feature-specific conversion step. Features with no registered service keep their template
 * property unset. Both registration sources write the same property, and the task's operations are
 * cleared last, after every fetch has used them.
 */
using System.Threading.Tasks;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.RegisterDevice;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using Newtonsoft.Json;

namespace VELRITIX.Manager.AutomaticConfiguration.Service
{
	public partial class AutomaticConfigurationService : IAutomaticConfigurationService
	{
		/// <summary>
		/// Get automatic configuration template
		/// </summary>
		public async Task<AutomaticConfigurationTemplate> GetAutomaticConfigurationDetail(ScheduleTaskRequest taskDefinition)
		{
			// The template starts empty, and each section below fills at most one property
			// (registration aside), so a template can come back partly filled when only some
			// services are registered.
			var returnValue = new AutomaticConfigurationTemplate();
			// The template holds the caller's request object itself, not a copy, so the clearing
			// of Operations at the end also changes the caller's object.
			returnValue.TaskDefinitionInfo = new TaskDefinitionConfigurationInfo()
			{
				TaskDefinition = taskDefinition,
			};

			#region Device Restart

			// Lookups and fetches are awaited one after another, so sections run in the order
			// written and each waits for the previous one.
			var deviceRestartService = await m_registryService.GetService(ServiceName.DeviceRestart);
			if (deviceRestartService != null)
			{
				// Most sections append the subpath "model" to the endpoint; device settings,
				// message board and cloud access use other subpaths.
				var route = RestartRoutes.RestartRouteHelper(deviceRestartService.ServiceEndpoint.ToString(), "model");
				returnValue.DeviceRestartInfo =
					await this.GetAutomaticConfigurationInfo<DeviceRestartConfigurationInfo>(route, taskDefinition.Operations);
			}

			#endregion

			#region Device Settings

			var deviceSettingsService = await m_registryService.GetService(ServiceName.DeviceConfiguration);
			if (deviceSettingsService != null)
			{
				var route = DeviceSettingsRoutes.DeviceSettingRouteHelper(deviceSettingsService.ServiceEndpoint.ToString(), "settings/model");
				// Device settings pass ModifyJsonForDeviceSettings as the conversion step, so the
				// response is reshaped by that method rather than taken as returned.
				returnValue.DeviceSettingsInfo =
					await this.GetAutomaticConfigurationInfo<DeviceSettingsConfigurationInfo>(route, taskDefinition.Operations, ModifyJsonForDeviceSettings);
			}
			#endregion

			#region Message Board

			// The message board is looked up under the same service name as device settings, so
			// both sections are filled or skipped together. They differ only in the subpath
			// ("message-board/model") and the conversion method.
			var messageBoardService = await m_registryService.GetService(ServiceName.DeviceConfiguration);
			if (messageBoardService != null)
			{
				var route = DeviceSettingsRoutes.DeviceSettingRouteHelper(messageBoardService.ServiceEndpoint.ToString(), "message-board/model");
				returnValue.MessageBoardInfo =
					await this.GetAutomaticConfigurationInfo<MessageBoardConfigurationInfo>(route, taskDefinition.Operations, ModifyJsonForMessageBoard);
			}
			#endregion

			#region Address Book
			var addressBookService = await m_registryService.GetService(ServiceName.AddressBook);
			if (addressBookService != null)
			{
				var route = AddressBookRoutes.AddressBookRouteHelper(addressBookService.ServiceEndpoint.ToString(), "model");

				returnValue.AddressBookInfo =
					await this.GetAutomaticConfigurationInfo<AddressBookConfigurationInfo>(route, taskDefinition.Operations);
			}
			#endregion

			#region Address Book Individual

			var departmentalAddressBookService = await m_registryService.GetService(ServiceName.AddressBookIndividual);
			if (departmentalAddressBookService != null)
			{
				var route = AddressBookIndividualRoutes.AddressBookIndividualRouteHelper(departmentalAddressBookService.ServiceEndpoint.ToString(), "model");

				returnValue.DepartmentalAddressBookInfo =
					await this.GetAutomaticConfigurationInfo<AddressBookIndividualConfigurationInfo>(route, taskDefinition.Operations);
			}
			#endregion

			#region Firmware Upgrade

			var firmwareUpgradeService = await m_registryService.GetService(ServiceName.FirmwareUpgrade);
			if (firmwareUpgradeService != null)
			{
				var route = FirmwareUpgradeRoutes.FirmwareUpgradeRouteHelper(firmwareUpgradeService.ServiceEndpoint.ToString(), "model");
				returnValue.FirmwareUpgradeInfo =
					await this.GetAutomaticConfigurationInfo<FirmwareUpgradeConfigurationInfo>(route, taskDefinition.Operations, ModifyJsonForFirmwareUpgrade);
			}
			#endregion

			#region HyPAS

			var HyPASManagementService = await m_registryService.GetService(ServiceName.HyPASManagement);
			if (HyPASManagementService != null)
			{
				var route = HyPASManagementRoutes.HypasRouteHelper(HyPASManagementService.ServiceEndpoint.ToString(), "model");
				returnValue.HyPASInfo =
					await this.GetAutomaticConfigurationInfo<HyPASConfigurationInfo>(route, taskDefinition.Operations);
			}
			#endregion

			#region Optional Functions

			var optionalFunctionsService = await m_registryService.GetService(ServiceName.OptionalFunctions);
			if (optionalFunctionsService != null)
			{
				var route = OptionalFunctionsRoutes.OptionalFunctionsRouteHelper(optionalFunctionsService.ServiceEndpoint.ToString(), "model");
				returnValue.OptionalFunctionsInfo =
					await this.GetAutomaticConfigurationInfo<OptionalFunctionsConfigurationInfo>(route, taskDefinition.Operations);
			}
			#endregion

			#region Certificate
			var certificateService = await m_registryService.GetService(ServiceName.Certificate);
			if (certificateService != null)
			{
				var route = CertificateRoutes.CertificateRouteHelper(certificateService.ServiceEndpoint.ToString(), "model");
				returnValue.CertificateInfo =
					await this.GetAutomaticConfigurationInfo<CertificateConfigurationInfo>(route, taskDefinition.Operations, ModifyCertificateResponse);
			}
			#endregion

			#region Document box

			var documentBoxService = await m_registryService.GetService(ServiceName.DocumentBox);
			if (documentBoxService != null)
			{
				var route = DocumentBoxRoutes.GetRoute(documentBoxService.ServiceEndpoint.ToString(), "model");

				// The plain Json.NET deserializer is passed as the conversion step here, so the
				// response is mapped directly onto DocumentBoxConfigurationInfo with no reshaping.
				returnValue.DocumentBoxInfo =
					await this.GetAutomaticConfigurationInfo<DocumentBoxConfigurationInfo>(route, taskDefinition.Operations, JsonConvert.DeserializeObject<DocumentBoxConfigurationInfo>);
			}

			#endregion

			#region Device Registration

			var deviceRegistrationService = await m_registryService.GetService(ServiceName.DeviceRegistration);
			if (deviceRegistrationService != null)
			{
				var route = DeviceRegistrationRoutes.GetRoute(deviceRegistrationService.ServiceEndpoint.ToString(), "model");

				// The direct registration result is kept in a local first because it is not stored
				// as it is. It is wrapped in a DeviceRegistrationConfigurationInfo below.
				var directRegistrationConfiguration =
					await this.GetAutomaticConfigurationInfo<DirectRegistrationConfiguration>(route, taskDefinition.Operations, JsonConvert.DeserializeObject<DirectRegistrationConfiguration>);

				// Only a non-null direct result is wrapped, with IsDirect set to true. A null
				// result leaves DeviceRegistrationInfo unset, so the gateway section can still
				// fill it.
				if (directRegistrationConfiguration != null)
				{
					returnValue.DeviceRegistrationInfo = new DeviceRegistrationConfigurationInfo()
					{
						IsDirect = true,
						DirectRegistrationInfo = directRegistrationConfiguration,
					};
				}
			}

			// This section writes the same DeviceRegistrationInfo property as the direct section
			// above. Its order after the direct section decides which source wins when both are
			// registered.
			var gatewayDeviceRegistrationService = await m_registryService.GetService(ServiceName.GatewayDeviceRegistration);
			if (gatewayDeviceRegistrationService != null)
			{
				var route = GatewayDeviceRegistrationRoutes.GatewayDeviceRegistrationRouteHelper(gatewayDeviceRegistrationService.ServiceEndpoint.ToString(), "model");

				var gatewayDeviceRegistrationConfigurationInfo =
					await this.GetAutomaticConfigurationInfo<DeviceRegistrationConfigurationInfo>(route, taskDefinition.Operations, JsonConvert.DeserializeObject<DeviceRegistrationConfigurationInfo>);

				// A non-null gateway result replaces any direct registration stored above. For
				// example, if both services answer, the template ends with the gateway value. If
				// only the direct service answers, the wrapped direct value remains.
				if (gatewayDeviceRegistrationConfigurationInfo != null)
				{
					// The gateway result is stored as returned, with no wrapping and no IsDirect
					// flag set here.
					returnValue.DeviceRegistrationInfo = gatewayDeviceRegistrationConfigurationInfo;
				}
			}
			#endregion

			#region Device user

			var deviceUserService = await m_registryService.GetService(ServiceName.DeviceUsers);
			if (deviceUserService != null)
			{
				var route = UserManagementRoutes.GetRoute(deviceUserService.ServiceEndpoint.ToString(), "model");
				// Device users pass ModifyDeviceUsersResponse as the conversion step, and
				// certificates use ModifyCertificateResponse in the same way.
				returnValue.DeviceUsersConfigurationInfo =
					await this.GetAutomaticConfigurationInfo<DeviceUsersConfigurationInfo>(route, taskDefinition.Operations, ModifyDeviceUsersResponse);
			}
			#endregion

			#region TCP Send Data

			// This section is looked up under a service-name member whose name differs in style
			// from the others, but it follows the same route-then-fetch pattern.
			var tcpSendDataService = await m_registryService.GetService(ServiceName.VELRITIX_Service_TCP_SendData_Title);
			if (tcpSendDataService != null)
			{
				var route = TCPSendDataRoutes.TcpSendDataRouteHelper(tcpSendDataService.ServiceEndpoint.ToString(), "model");

				returnValue.TcpSendDataInfo =
					await this.GetAutomaticConfigurationInfo<TcpSendDataConfigurationInfo>(route, taskDefinition.Operations, JsonConvert.DeserializeObject<TcpSendDataConfigurationInfo>);
			}
			#endregion

			#region RemoteServicesSettings

			var remoteServicesSettingsService = await m_registryService.GetService(ServiceName.RemoteServicesSettings);
			if (remoteServicesSettingsService != null)
			{
				var route = RemoteServicesSettingsRoutes.RemoteServicesSettingsRoutesHelper(remoteServicesSettingsService.ServiceEndpoint.ToString(), "model");

				returnValue.RemoteServicesSettings =
					await this.GetAutomaticConfigurationInfo<DeviceRemoteServicesSettings>(route, taskDefinition.Operations, JsonConvert.DeserializeObject<DeviceRemoteServicesSettings>);
			}
			#endregion

			#region CloudAccess

			var cloudAccessService = await m_registryService.GetService(ServiceName.CloudAccess);
			if (cloudAccessService != null)
			{
				// Cloud access is fetched from the "supported" subpath instead of "model", and its
				// result is mapped straight onto CloudAccessInfo.
				var route = CloudAccessRoutes.CloudAccessRouteHelper(cloudAccessService.ServiceEndpoint.ToString(), "supported");

				returnValue.CloudAccessInfo =
					await this.GetAutomaticConfigurationInfo<CloudAccessInfo>(route, taskDefinition.Operations, JsonConvert.DeserializeObject<CloudAccessInfo>);
			}
			#endregion

			#region JobAccounting

			// The job accounting route comes from the view route helper. Its response is
			// deserialized directly into JobAccountingInfo.
			var saveCSVJobAccountingService = await m_registryService.GetService(ServiceName.JobAccounting);
			if (saveCSVJobAccountingService != null)
			{
				var route = JobAccountingRoutes.ViewRouteHelper(saveCSVJobAccountingService.ServiceEndpoint.ToString(), "model");

				returnValue.JobAccountingInfo =
					await this.GetAutomaticConfigurationInfo<JobAccountingInfo>(route, taskDefinition.Operations, JsonConvert.DeserializeObject<JobAccountingInfo>);
			}
			#endregion

			// This clearing must stay after every section, because each fetch above reads
			// taskDefinition.Operations. Moving it earlier would pass null operations to the later
			// fetches. Because TaskDefinition is the request passed in, the caller's request also
			// loses its operations.
			returnValue.TaskDefinitionInfo.TaskDefinition.Operations = null;
			return returnValue;
		}
	}
}
