/*
 * Posts application events and device property changes to the service registered under
 * ServiceName.EventService. Every call first asks the registry for that service's endpoint, then
 * builds the URL with RuleRoutes.TaskRouteHelper and posts the payload as the request body.
 * ReportEvent reports failure through its bool result, while the two property methods throw on a
 * non-success status instead.
 */
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.RuleManager;
using VELRITIX.Utility.DomainModel.RuleManager;
using PropertyEvent = VELRITIX.Utility.DomainModel.RuleManager.PropertyEvent;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// <see cref="IRuleManagerClient"/> calling the rule manager found in the registry.
    /// </summary>
    public class RuleManagerClient : IRuleManagerClient
    {
        private const string PropertyChangedRoute = "properties/report-changed/{deviceId}";
        private const string AccountCounterChangedRoute = "properties/report-account-counter-changed/{deviceId}";

        private readonly IRegistryClient registryClient;

        /// <summary>
        /// Creates a client finding the rule manager through <paramref name="registryClient"/>.
        /// </summary>
        public RuleManagerClient(IRegistryClient registryClient)
        {
            // Fails at construction on null, so later calls need no check of the client.
            this.registryClient = registryClient ?? throw new ArgumentNullException(nameof(registryClient));
        }

        /// <inheritdoc />
        public async Task<string> GetServiceEndpoint()
        {
            var service = await registryClient.GetService(ServiceName.EventService).ConfigureAwait(false);
            // Looked up on every call; the endpoint is not cached.
            return service.ServiceEndpoint.ToString();
        }

        /// <inheritdoc />
        public async Task<bool> ReportEvent(ApplicationEvent applicationEvent)
        {
            var url = RuleRoutes.TaskRouteHelper(await GetServiceEndpoint().ConfigureAwait(false), RuleRoutes.ReportEvent);
            using var response = await PostHelper.PostRequest(url, applicationEvent).ConfigureAwait(false);
            // A non-success status gives false instead of an exception.
            return response.IsSuccessStatusCode;
        }

        /// <inheritdoc />
        public async Task ReportPropertyChanged(string deviceId, PropertyEvent propertyEvent)
        {
            // The device id is escaped before it goes into the route, so characters such as '/' or
            // '?' cannot split the path or start a query. A null id throws ArgumentNullException
            // from Uri.EscapeDataString.
            var url = RuleRoutes.TaskRouteHelper(await GetServiceEndpoint().ConfigureAwait(false), PropertyChangedRoute, Uri.EscapeDataString(deviceId));
            using var response = await PostHelper.PostRequest(url, propertyEvent).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
        }

        /// <inheritdoc />
        public async Task ReportAccountCounterPropertyChanged(string deviceId, AccountCounterPropertyEvent propertyEvent)
        {
            // Same as ReportPropertyChanged, but on the account-counter route and with an
            // AccountCounterPropertyEvent body.
            var url = RuleRoutes.TaskRouteHelper(await GetServiceEndpoint().ConfigureAwait(false), AccountCounterChangedRoute, Uri.EscapeDataString(deviceId));
            using var response = await PostHelper.PostRequest(url, propertyEvent).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
        }
    }
}
