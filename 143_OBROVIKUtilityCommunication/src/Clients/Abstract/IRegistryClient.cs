using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    /// <summary>
    /// Finds the services of the application through the service registry.
    /// </summary>
    public interface IRegistryClient
    {
        /// <summary>Base address of the service registry.</summary>
        string RegistryHostURL { get; }

        /// <summary>The registered definition (among others its endpoint) of a service.</summary>
        Task<ServiceDefinition> GetService(ServiceName serviceName);

        /// <summary>The registered definition of a service named by its name or its route name ("device-service").</summary>
        Task<ServiceDefinition> GetService(string serviceName);

        /// <summary>The services registered as accepting application events of <paramref name="eventType"/>.</summary>
        Task<IEnumerable<ServiceDefinition>> GetServicesAcceptingEvent(ApplicationEventType eventType);
    }
}
