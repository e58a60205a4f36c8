using System;

namespace OBROVIK.Utility.Ioc.Abstract
{
    /// <summary>
    /// Untyped resolution, for callers that know the service type only at run time. Yields null
    /// for a service that is not registered.
    /// </summary>
    public interface IDependencyResolver
    {
        object Resolve(Type serviceType);
    }
}
