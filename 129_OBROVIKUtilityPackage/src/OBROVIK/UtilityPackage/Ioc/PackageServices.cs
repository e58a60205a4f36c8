using System;

namespace OBROVIK.UtilityPackage.Ioc
{
    /// <summary>
    /// Resolves services from the process container (OBROVIK.Utility.Ioc.IoC).
    /// </summary>
    public static class PackageServices
    {
        public static T Get<T>()
        {
            return OBROVIK.Utility.Ioc.IoC.Instance().Get<T>();
        }

        public static Lazy<T> GetLazy<T>()
        {
            return OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<T>();
        }
    }
}
