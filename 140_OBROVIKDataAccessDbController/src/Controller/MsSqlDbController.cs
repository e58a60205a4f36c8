/*
 * SQL Server dialect of the controller: it opens a SqlConnection from the connection string and
 * keeps every default of the base class, BLOB types included.
 */
using System.Data.SqlClient;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.DbController.Controller
{
    /// <summary>
    /// Controller for MS SQL Server databases.
    /// </summary>
    public class MsSqlDbController : DbController
    {
        public MsSqlDbController(string connectionString)
            : base(new SqlConnection(connectionString))
        {
        }

        public override DatabaseName GetDatabaseName()
        {
            return DatabaseName.MsSql;
        }
    }
}
