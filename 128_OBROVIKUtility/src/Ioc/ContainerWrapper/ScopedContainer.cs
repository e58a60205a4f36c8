using System;
using Microsoft.Extensions.DependencyInjection;

namespace OBROVIK.Utility.Ioc.ContainerWrapper
{
    /// <summary>
    /// IDependencyInjection over a new scope of a service provider: scoped services live until
    /// Dispose, which also disposes the disposable services the scope created.
    /// </summary>
    public sealed class ScopedContainer : IDependencyInjection, IDisposable
    {
        private readonly IServiceScope _scope;

        public ScopedContainer(IServiceProvider serviceProvider)
        {
            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            _scope = serviceProvider.CreateScope();
        }

        public T Get<T>()
        {
            return (T)_scope.ServiceProvider.GetService(typeof(T));
        }

        public Lazy<T> GetLazy<T>()
        {
            return new Lazy<T>(Get<T>, true);
        }

        public T GetRequiredService<T>()
        {
            return _scope.ServiceProvider.GetRequiredService<T>();
        }

        public void Dispose()
        {
            _scope.Dispose();
        }
    }
}
