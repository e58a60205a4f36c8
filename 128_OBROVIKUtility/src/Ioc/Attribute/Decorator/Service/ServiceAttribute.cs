using System;
using Microsoft.Extensions.DependencyInjection;

namespace OBROVIK.Utility.Ioc.Attribute.Decorator.Service
{
    /// <summary>
    /// Marks a class as the implementation of ServiceType, to be registered with the given
    /// lifetime by ServiceCollectionExtensions.AddAttributedServices.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class ServiceAttribute : System.Attribute
    {
        public ServiceAttribute(Type serviceType, ServiceLifetime lifetime = ServiceLifetime.Singleton)
        {
            ServiceType = serviceType ?? throw new ArgumentNullException(nameof(serviceType));
            Lifetime = lifetime;
        }

        public Type ServiceType { get; }

        public ServiceLifetime Lifetime { get; }
    }
}
