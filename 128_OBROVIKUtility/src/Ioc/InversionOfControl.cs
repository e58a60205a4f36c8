using System;
using Microsoft.Extensions.DependencyInjection;

namespace OBROVIK.Utility.Ioc
{
    /// <summary>
    /// IDependencyInjection over a built Microsoft.Extensions.DependencyInjection service provider.
    /// </summary>
    public class InversionOfControl : IDependencyInjection
    {
        private readonly IServiceProvider _serviceProvider;

        private InversionOfControl(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        }

        public static IDependencyInjection Instance(IServiceProvider serviceProvider)
        {
            return new InversionOfControl(serviceProvider);
        }

        public T Get<T>()
        {
            return (T)_serviceProvider.GetService(typeof(T));
        }

        /// <summary>
        /// Resolves on the first read of Value, so the service may be registered after the caller
        /// was created.
        /// </summary>
        public Lazy<T> GetLazy<T>()
        {
            return new Lazy<T>(Get<T>, true);
        }

        public T GetRequiredService<T>()
        {
            return ServiceProviderServiceExtensions.GetRequiredService<T>(_serviceProvider);
        }
    }
}
