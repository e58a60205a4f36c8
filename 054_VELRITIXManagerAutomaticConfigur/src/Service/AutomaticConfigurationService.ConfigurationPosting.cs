/*
 * Sends a device's final configuration to individual services and returns the operations each
 * service reports back. Each public method looks up the target service in the service registry,
 * builds a route under that service's endpoint, and hands the payload to PostConfigurationAsync.
 * PostConfigurationAsync posts the payload and parses the response body as a sequence of
 * Operation. Message board settings go through their own serializer, while the other payloads use
 * PostHelper's default serialization.
 */
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Manager.DependencyManager.Service.Abstract;
using VELRITIX.Service.Device;
using VELRITIX.Service.Device.Abstract;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DeviceStatusSnapshot.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceFeatureStatusUpdates;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Utility.DomainModel.DeviceStatusSnapshot;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using VELRITIX.Utility.DomainModel.RegisterDevice;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace VELRITIX.Manager.AutomaticConfiguration.Service
{
    public partial class AutomaticConfigurationService : IAutomaticConfigurationService
    {
        public async Task<IEnumerable<Operation>> MediaCatalogConfiguration(MediaCatalogInfo finalConfiguration)
        {
            ServiceDefinition service = await _serviceRegistry.GetService(ServiceName.MediaCatalog);
            string route = MediaCatalogRoutes.MediaCatalogRouteHelper(service.ServiceEndpoint.ToString(), "operations", null);
            // Passing null for the serializer selects PostHelper's default serialization, and null
            // headers adds nothing beyond its defaults.
            return await PostConfigurationAsync<MediaCatalogInfo>(route, finalConfiguration, null, null);
        }

        public async Task<IEnumerable<Operation>> MessageBoardConfiguration(MessageBoardConfigurationInfo finalConfiguration)
        {
            ServiceDefinition service = await _serviceRegistry.GetService(ServiceName.DeviceSettings);
            string route = DeviceSettingsRoutes.DeviceSettingRouteHelper(service.ServiceEndpoint.ToString(), "message-board/operations", null);
            // The serializer is passed so that the body is produced by
            // SerializeMessageBoardConfiguration rather than by PostHelper's default
            // serialization.
            return await PostConfigurationAsync<MessageBoardConfigurationInfo>(route, finalConfiguration, SerializeMessageBoardConfiguration, null);
        }

        /// <summary>
        /// Message board settings are written under their data member names (messageBoardEnabled,
        /// messageBoardItems).
        /// </summary>
        private static string SerializeMessageBoardConfiguration(MessageBoardConfigurationInfo configuration)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(configuration);
        }

        /// <summary>
        /// Posts a list of operations and returns the response body converted to T.
        /// </summary>
        private async Task<T> PostOperationsAsync<T>(string route, List<Operation> operations, Func<string, T> parse)
        {
            HttpResponseMessage response = await PostHelper.PostRequest<List<Operation>>(route, operations);
            string content = await response.Content.ReadAsStringAsync();
            // Without a parse delegate the body is deserialized into T by JsonHelpers; with one,
            // the raw string is handed to the delegate and its result is returned as is.
            return parse == null ? JsonHelpers.CreateFromJsonString<T>(content) : parse(content);
        }

        private async Task<IEnumerable<Operation>> PostConfigurationAsync<T>(string route, T configuration, Func<T, string> serializer, IDictionary<string, string> headers)
        {
            HttpResponseMessage response;
            // A null serializer picks the PostRequest overload without a serializer argument;
            // otherwise the overload taking the serializer is used.
            if (serializer == null)
            {
                response = await PostHelper.PostRequest<T>(route, configuration, headers);
            }
            else
            {
                response = await PostHelper.PostRequest<T>(route, configuration, serializer, headers);
            }
            string content = await response.Content.ReadAsStringAsync();
            // The response body is read as a JSON collection of operations, whatever payload type
            // T was sent.
            return JsonHelpers.CreateFromJsonString<IEnumerable<Operation>>(content);
        }

        public async Task<IEnumerable<Operation>> OptionalFunctionsConfigurationAsync(OptionalFunctionsConfigurationInfo settings)
        {
            ServiceDefinition service = await _serviceRegistry.GetService(ServiceName.OptionalFunctions);
            // The route for this service uses the "settings/operations" segment rather than the
            // plain "operations" segment used by the media catalog and remote services settings
            // routes.
            string route = OptionalFunctionsRoutes.OptionalFunctionsRouteHelper(service.ServiceEndpoint.ToString(), "settings/operations", null);
            return await PostConfigurationAsync<OptionalFunctionsConfigurationInfo>(route, settings, null, null);
        }

        public async Task<IEnumerable<Operation>> DeviceRegistrationConfiguration(DeviceRegistrationConfigurationInfo configuration, int? taskId)
        {
            ServiceDefinition service = await _serviceRegistry.GetService(ServiceName.DeviceRegistration);
            string route;
            // A task id is put in the route only when it is present and non-zero. For example,
            // taskId 7 fills the {taskId} segment with "7", while null or 0 takes the else branch
            // and passes null.
            if (taskId.HasValue && taskId != 0)
            {
                route = DeviceRegistrationRoutes.GetRoute(service.ServiceEndpoint.ToString(), "operations/{taskId}", taskId.ToString());
            }
            else
            {
                route = DeviceRegistrationRoutes.GetRoute(service.ServiceEndpoint.ToString(), "operations/{taskId}", null);
            }
            // Only the DirectRegistrationInfo part of the configuration is posted. The task id
            // travels in the route, not in the body.
            return await PostConfigurationAsync<DirectRegistrationConfiguration>(route, configuration.DirectRegistrationInfo, null, null);
        }

        public async Task<IEnumerable<Operation>> DeviceRemoteServicesSettingsConfiguration(DeviceRemoteServicesSettings configuration)
        {
            ServiceDefinition service = await _serviceRegistry.GetService(ServiceName.RemoteServicesSettings);
            string route = RemoteServicesSettingsRoutes.RemoteServicesSettingsRoutesHelper(service.ServiceEndpoint.ToString(), "operations", null);
            // Like the media catalog call, this posts the whole settings object with default
            // serialization and no extra headers.
            return await PostConfigurationAsync<DeviceRemoteServicesSettings>(route, configuration, null, null);
        }
    }
}
