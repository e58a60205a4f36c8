using System;

namespace OBROVIK.Utility.Ioc
{
    /// <summary>
    /// Holds the one container of the process. The launcher installs it with CreateIoC once the
    /// service provider is built; tests install their own, which replaces it for the whole process.
    /// </summary>
    public static class IoC
    {
        private static volatile IDependencyInjection _instance;

        public static void CreateIoC(IDependencyInjection dependencyInjection)
        {
            _instance = dependencyInjection ?? throw new ArgumentNullException(nameof(dependencyInjection));
        }

        /// <summary>
        /// The installed container, or null while none has been installed.
        /// </summary>
        public static IDependencyInjection Instance()
        {
            return _instance;
        }
    }
}
