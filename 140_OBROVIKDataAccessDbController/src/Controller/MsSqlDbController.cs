using System;
using System.Data.Common;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.DbController.Controller
{
    /// <summary>
    /// Controller for MS SQL Server databases. The ADO.NET provider is taken from the registered
    /// provider factories ("Microsoft.Data.SqlClient" or "System.Data.SqlClient").
    /// </summary>
    public class MsSqlDbController : DbController
    {
        private static readonly string[] ProviderNames = { "Microsoft.Data.SqlClient", "System.Data.SqlClient" };

        public MsSqlDbController(string connectionString)
            : base(CreateConnection(connectionString))
        {
        }

        public override DatabaseName GetDatabaseName()
        {
            return DatabaseName.MsSql;
        }

        private static DbConnection CreateConnection(string connectionString)
        {
            foreach (var providerName in ProviderNames)
            {
                if (DbProviderFactories.TryGetFactory(providerName, out var factory))
                {
                    var connection = factory.CreateConnection();
                    connection.ConnectionString = connectionString;
                    return connection;
                }
            }

            throw new InvalidOperationException("No MS SQL Server data provider is registered.");
        }
    }
}
