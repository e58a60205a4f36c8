using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.DataAccess.DbController
{
    /// <summary>
    /// Reads the database settings and connection string of the running process from the
    /// application settings in the container.
    /// </summary>
    public static class ConnectionStringProvider
    {
        public static DatabaseSettings DatabaseSettings()
        {
            return AppSettings()?.DatabaseSettings;
        }

        public static string ConnectionString()
        {
            return AppSettings()?.ConnectionString;
        }

        private static AppSettings AppSettings()
        {
            return IoC.Instance().Get<IOptions<AppSettings>>()?.Value;
        }
    }
}
