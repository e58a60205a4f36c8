using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.Data.System.Models
{
    /// <summary>
    /// Database, feature set and first-start state of the server.
    /// </summary>
    public class SystemInformation
    {
        public DatabaseType DatabaseType { get; set; }

        public DatabaseName DatabaseName { get; set; }

        /// <summary>
        /// Version text reported by the database engine.
        /// </summary>
        public string DatabaseVersion { get; set; }

        public FeatureSet FeatureSet { get; set; }

        public bool GdprAccepted { get; set; }

        public bool RulesInitialized { get; set; }

        /// <summary>
        /// True when the database engine is Firebird (server or embedded).
        /// </summary>
        public bool IsFirebirdDatabaseEngine()
        {
            return DatabaseType == DatabaseType.Firebird
                   || DatabaseType == DatabaseType.Embedded
                   || DatabaseName == DatabaseName.Firebird
                   || DatabaseName == DatabaseName.S1DB;
        }
    }
}
