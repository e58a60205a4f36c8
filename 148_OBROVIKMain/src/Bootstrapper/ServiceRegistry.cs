using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Main.Bootstrapper
{
    /// <summary>
    /// The services this process serves, by name and by the name in their routes, each reached
    /// at the process's own address. Filled from the service descriptors and from what the
    /// service modules register when they are activated.
    /// </summary>
    public class ServiceRegistry
    {
        private readonly object _sync = new object();
        private readonly Dictionary<string, ServiceRegistration> _byUriName = new Dictionary<string, ServiceRegistration>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The address of this process (scheme, host and port); services are reached below it.
        /// </summary>
        public string SelfHostUrl { get; set; }

        public void Register(ServiceRegistration registration)
        {
            if (registration == null)
            {
                return;
            }

            lock (_sync)
            {
                _byUriName[registration.UriName] = registration;
            }
        }

        public void Register(ApplicationServiceDescriptor descriptor)
        {
            if (descriptor == null || string.IsNullOrWhiteSpace(descriptor.UriName))
            {
                return;
            }

            Register(new ServiceRegistration(descriptor.UriName, descriptor.Name, descriptor.Operations ?? Enumerable.Empty<OperationType>(), Enumerable.Empty<ApplicationEventType>()));
        }

        /// <summary>
        /// Whether this process serves the service of this route name.
        /// </summary>
        public bool IsServed(string uriName)
        {
            lock (_sync)
            {
                return uriName != null && _byUriName.ContainsKey(uriName);
            }
        }

        /// <summary>
        /// The definition of the service, or null when this process does not serve it.
        /// </summary>
        public ServiceDefinition GetService(string serviceName)
        {
            lock (_sync)
            {
                var registration = _byUriName.Values.FirstOrDefault(r => string.Equals(r.Name.ToString(), serviceName, StringComparison.OrdinalIgnoreCase))
                    ?? (serviceName != null && _byUriName.TryGetValue(serviceName, out var byUri) ? byUri : null);

                return registration == null ? null : ToDefinition(registration);
            }
        }

        /// <summary>
        /// The services that accept the application event.
        /// </summary>
        public IEnumerable<ServiceDefinition> GetServicesAcceptingEvent(ApplicationEventType eventType)
        {
            lock (_sync)
            {
                return _byUriName.Values.Where(r => r.Events.Contains(eventType)).Select(ToDefinition).ToList();
            }
        }

        private ServiceDefinition ToDefinition(ServiceRegistration registration)
        {
            var baseUrl = (SelfHostUrl ?? string.Empty).TrimEnd('/');

            return new ServiceDefinition
            {
                UriName = registration.UriName,
                ServiceEndpoint = Uri.TryCreate($"{baseUrl}/{registration.UriName}", UriKind.Absolute, out var endpoint) ? endpoint : null
            };
        }
    }
}
