using System;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Utility.DomainModel.AspNetCore.Mvc
{
    /// <summary>
    /// Routes a controller under the UriName of its service descriptor, so the first path segment
    /// of each request names the service that serves it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ApplicationRouteAttribute : RouteAttribute
    {
        /// <summary>
        /// Creates the route from the descriptor type (a subclass of
        /// <see cref="ApplicationServiceDescriptor"/>).
        /// </summary>
        public ApplicationRouteAttribute(Type serviceDescriptorType)
            : base(GetTemplate(serviceDescriptorType))
        {
            ServiceDescriptorType = serviceDescriptorType;
        }

        /// <summary>
        /// The descriptor type the route was made from.
        /// </summary>
        public Type ServiceDescriptorType { get; }

        private static string GetTemplate(Type serviceDescriptorType)
        {
            if (serviceDescriptorType == null)
            {
                throw new ArgumentNullException(nameof(serviceDescriptorType));
            }
            if (!typeof(ApplicationServiceDescriptor).IsAssignableFrom(serviceDescriptorType))
            {
                throw new ArgumentException(serviceDescriptorType.FullName + " is not an " + nameof(ApplicationServiceDescriptor), nameof(serviceDescriptorType));
            }
            var descriptor = (ApplicationServiceDescriptor)Activator.CreateInstance(serviceDescriptorType, true);
            return descriptor.UriName;
        }
    }
}
