using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Manager.Task.Service
{
    /// <summary>
    /// Finds the service executing an operation type from the service descriptors of the
    /// application (each lists the operations its service handles) and from what the service
    /// modules register.
    /// </summary>
    public static class OperationServiceLocator
    {
        private static readonly Lazy<Dictionary<OperationType, ServiceName>> services =
            new Lazy<Dictionary<OperationType, ServiceName>>(ReadDescriptors);

        /// <summary>The service handling <paramref name="operationType"/>, or null if none does.</summary>
        public static ServiceName? GetService(OperationType operationType)
        {
            lock (services.Value)
                return services.Value.TryGetValue(operationType, out var name) ? name : (ServiceName?)null;
        }

        /// <summary>
        /// Adds the operations a service module registered when it was activated; an operation a
        /// descriptor or an earlier module names stays with that service.
        /// </summary>
        public static void Add(ServiceRegistration registration)
        {
            lock (services.Value)
                foreach (var operation in registration.Operations)
                    services.Value.TryAdd(operation, registration.Name);
        }

        private static Dictionary<OperationType, ServiceName> ReadDescriptors()
        {
            var result = new Dictionary<OperationType, ServiceName>();
            foreach (var type in AppDomain.CurrentDomain.GetAssemblies().SelectMany(LoadableTypes)
                .Where(t => t.IsClass && !t.IsAbstract && typeof(ApplicationServiceDescriptor).IsAssignableFrom(t)))
            {
                ApplicationServiceDescriptor descriptor;
                try
                {
                    descriptor = (ApplicationServiceDescriptor)Activator.CreateInstance(type, true);
                }
                catch (Exception)
                {
                    continue;
                }

                foreach (var operation in descriptor?.Operations ?? Enumerable.Empty<OperationType>())
                {
                    // The first service naming an operation executes it.
                    if (!result.ContainsKey(operation))
                        result.Add(operation, descriptor.Name);
                }
            }
            return result;
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }
    }
}
