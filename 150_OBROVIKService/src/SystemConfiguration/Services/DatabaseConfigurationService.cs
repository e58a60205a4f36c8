using System;
using System.Threading.Tasks;
using OBROVIK.DataAccess.DbManager.Abstract;
using OBROVIK.Main.Bootstrapper;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// <see cref="IDatabaseConfigurationService"/> over the program's settings file
    /// (<see cref="Configuration"/>) and its database manager factory.
    /// </summary>
    public class DatabaseConfigurationService : IDatabaseConfigurationService
    {
        private readonly Lazy<IDatabaseManagerFactory> _managerFactory = IoC.Instance().GetLazy<IDatabaseManagerFactory>();

        public DatabaseSettings GetConfiguration(bool withPassword)
        {
            var settings = new Configuration().GetDatabaseConfig();
            settings.Password = withPassword ? settings.Password : null;
            return settings;
        }

        public void SetConfiguration(DatabaseSettings settings)
        {
            new Configuration().UpdateDatabaseConfig(settings);
        }

        /// <summary>
        /// The internal database is a Firebird one and an external one an MS SQL server, as for
        /// the bootstrapper's database manager.
        /// </summary>
        public Task<ConnectionTestResult> TestConnection(DatabaseSettings settings)
        {
            return Task.Run(() =>
            {
                var engine = new DatabaseSettings
                {
                    DatabaseType = settings.DatabaseType == DatabaseType.Internal ? DatabaseType.Firebird
                        : settings.DatabaseType == DatabaseType.External ? DatabaseType.MsSQLDB : settings.DatabaseType,
                    DatabaseName = settings.DatabaseName,
                    Server = settings.Server,
                    PortNumber = settings.PortNumber,
                    UserID = settings.UserID,
                    Password = settings.Password,
                    DomainName = settings.DomainName
                };

                try
                {
                    return _managerFactory.Value.CreateManager(engine).CheckConnection();
                }
                catch (Exception ex)
                {
                    return new ConnectionTestResult { Status = Status.Failed, Description = ex.GetBaseException().Message };
                }
            });
        }
    }
}
