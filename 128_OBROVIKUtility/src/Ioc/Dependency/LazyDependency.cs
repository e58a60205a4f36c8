using System;

namespace OBROVIK.Utility.Ioc.Dependency
{
    /// <summary>
    /// A service resolved from the process container (IoC.Instance()) on the first read of Value.
    /// Unlike IoC.Instance().GetLazy, creating it does not need the container to exist yet;
    /// reading Value before the container exists throws InvalidOperationException.
    /// </summary>
    public sealed class LazyDependency<T>
    {
        private readonly Lazy<T> _value = new Lazy<T>(Resolve, true);

        public T Value => _value.Value;

        public bool IsValueCreated => _value.IsValueCreated;

        private static T Resolve()
        {
            IDependencyInjection container = IoC.Instance()
                ?? throw new InvalidOperationException("The IoC container has not been created yet.");

            return container.Get<T>();
        }
    }
}
