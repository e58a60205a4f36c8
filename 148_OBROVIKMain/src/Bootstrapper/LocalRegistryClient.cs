/*
 * Answers registry queries from the in-process ServiceRegistry and wraps each synchronous result
 * in an already completed Task, so callers of IRegistryClient need no network call. Both
 * GetService overloads end in the registry's lookup, which matches the service name first and then
 * the route name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Main.Bootstrapper
{
    /// <summary>
    /// <see cref="IRegistryClient"/> of the process that is the service registry itself: answers
    /// from its own registry without a call over the network.
    /// </summary>
    public class LocalRegistryClient : IRegistryClient
    {
        private readonly ServiceRegistry _registry;

        public LocalRegistryClient(ServiceRegistry registry)
        {
            _registry = registry;
        }

        public string RegistryHostURL => _registry.SelfHostUrl?.TrimEnd('/');

        public Task<ServiceDefinition> GetService(ServiceName serviceName)
        {
            return GetService(serviceName.ToString());
        }

        public Task<ServiceDefinition> GetService(string serviceName)
        {
            // The task's result is null when this process does not serve the service.
            return Task.FromResult(_registry.GetService(serviceName));
        }

        public Task<IEnumerable<ServiceDefinition>> GetServicesAcceptingEvent(ApplicationEventType eventType)
        {
            return Task.FromResult(_registry.GetServicesAcceptingEvent(eventType));
        }
    }
}
