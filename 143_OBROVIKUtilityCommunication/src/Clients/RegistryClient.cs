using System.Collections.Concurrent;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// <see cref="IRegistryClient"/> asking the service registry over HTTP. A found definition is
    /// kept for <see cref="CacheDuration"/>, so frequent look-ups do not each cost a call.
    /// </summary>
    public class RegistryClient : IRegistryClient
    {
        private readonly ConcurrentDictionary<ServiceName, (ServiceDefinition Definition, DateTime Expires)> cache =
            new ConcurrentDictionary<ServiceName, (ServiceDefinition, DateTime)>();

        /// <summary>
        /// Creates a client of the registry at <paramref name="registryHostUrl"/>.
        /// </summary>
        public RegistryClient(string registryHostUrl)
        {
            RegistryHostURL = registryHostUrl?.TrimEnd('/') ?? throw new ArgumentNullException(nameof(registryHostUrl));
        }

        /// <summary>How long a found definition is reused.</summary>
        public TimeSpan CacheDuration { get; set; } = TimeSpan.FromSeconds(30);

        /// <inheritdoc />
        public string RegistryHostURL { get; }

        /// <inheritdoc />
        public async Task<ServiceDefinition> GetService(ServiceName serviceName)
        {
            if (cache.TryGetValue(serviceName, out var cached) && cached.Expires > DateTime.UtcNow)
                return cached.Definition;

            var definition = await PostHelper.GetRequest<ServiceDefinition>(
                ServiceRegistryRoutes.GetServiceRoute(RegistryHostURL, serviceName.ToString())).ConfigureAwait(false);
            if (definition != null)
                cache[serviceName] = (definition, DateTime.UtcNow.Add(CacheDuration));
            return definition;
        }

        /// <inheritdoc />
        public Task<ServiceDefinition> GetService(string serviceName)
        {
            return PostHelper.GetRequest<ServiceDefinition>(ServiceRegistryRoutes.GetServiceRoute(RegistryHostURL, serviceName));
        }

        /// <inheritdoc />
        public async Task<IEnumerable<ServiceDefinition>> GetServicesAcceptingEvent(ApplicationEventType eventType)
        {
            var services = await PostHelper.GetRequest<List<ServiceDefinition>>(
                ServiceRegistryRoutes.GetServicesAcceptingEventRoute(RegistryHostURL, eventType.ToString())).ConfigureAwait(false);
            return services ?? new List<ServiceDefinition>();
        }
    }
}
