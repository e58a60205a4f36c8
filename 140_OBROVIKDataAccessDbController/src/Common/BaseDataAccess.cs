using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.DbController.Common
{
    /// <summary>
    /// Base of the data access classes: holds the database settings and connection string that
    /// every controller of the class is opened with.
    /// </summary>
    public abstract class BaseDataAccess
    {
        /// <summary>
        /// Uses the settings of the running process.
        /// </summary>
        protected BaseDataAccess()
            : this(ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString())
        {
        }

        protected BaseDataAccess(DatabaseSettings settings, string connectionString)
        {
            Settings = settings;
            ConnectionString = connectionString;
        }

        protected DatabaseSettings Settings { get; }

        protected string ConnectionString { get; }
    }
}
