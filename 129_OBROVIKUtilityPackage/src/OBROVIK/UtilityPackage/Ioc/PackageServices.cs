using System;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.UtilityPackage.Ioc
{
    /// <summary>
    /// Resolves services from the process container (OBROVIK.Utility.Ioc.IoC); throws
    /// InvalidOperationException while no container has been installed.
    /// </summary>
    public static class PackageServices
    {
        public static T Get<T>()
        {
            return Container.Get<T>();
        }

        public static Lazy<T> GetLazy<T>()
        {
            return Container.GetLazy<T>();
        }

        private static IDependencyInjection Container => IoC.Instance()
            ?? throw new InvalidOperationException("The IoC container has not been created yet.");
    }
}
