/*
 * Firebird dialect of the controller: it opens an FbConnection from the given connection string
 * and marks BLOB parameters with Firebird's own binary or text type.
 */
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.DbController.Controller
{
    /// <summary>
    /// Controller for Firebird databases (server or embedded).
    /// </summary>
    public class FirebirdDbController : DbController
    {
        public FirebirdDbController(string connectionString)
            : base(new FbConnection(connectionString))
        {
        }

        public override DatabaseName GetDatabaseName()
        {
            return DatabaseName.Firebird;
        }

        /// <summary>
        /// The cast holds because NewParameter takes parameters from this controller's
        /// FbConnection.
        /// </summary>
        protected override void SetBlobType(DbParameter parameter, bool binary)
        {
            ((FbParameter)parameter).FbDbType = binary ? FbDbType.Binary : FbDbType.Text;
        }
    }
}
