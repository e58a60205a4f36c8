using System;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Ioc.Attribute.Decorator.Service;

namespace OBROVIK.Utility.Ioc.Extension.ServiceCollectionDI
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Registers every concrete class of the assembly that carries ServiceAttribute, once for
        /// each attribute, as the implementation of the attribute's service type.
        /// </summary>
        public static IServiceCollection AddAttributedServices(this IServiceCollection services, Assembly assembly)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }

            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }

            foreach (Type type in assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract))
            {
                foreach (ServiceAttribute attribute in type.GetCustomAttributes<ServiceAttribute>(false))
                {
                    services.Add(new ServiceDescriptor(attribute.ServiceType, type, attribute.Lifetime));
                }
            }

            return services;
        }
    }
}
