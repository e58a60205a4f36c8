using System;

namespace OBROVIK.Utility.Ioc
{
    /// <summary>
    /// The process-wide service container as the parts see it. Get and GetLazy yield null for a
    /// service that is not registered; GetRequiredService throws instead.
    /// </summary>
    public interface IDependencyInjection
    {
        T Get<T>();

        Lazy<T> GetLazy<T>();

        T GetRequiredService<T>();
    }
}
