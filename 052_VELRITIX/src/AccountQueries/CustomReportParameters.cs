/*
 * Builds the database parameter arrays for custom report template queries. Each parameter is
 * created through the supplied IDbController, so the names given here must match the placeholders
 * in the SQL the arrays are used with.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates;
using OBROVIK.DataAccess.DbController.Controller;
using Newtonsoft.Json;
using System.Data;

namespace AccountQueries
{
    internal class CustomReportParameters
    {
        /// <summary>
        /// The four template fields become four parameters. Columns is stored as one JSON text
        /// value, and the other three are passed as they are.
        /// </summary>
        internal static IDbDataParameter[] CreateCustomReportParams(IDbController dbController, CustomReportTemplate customReportTemplate)
        {
            return new[]
            {
                dbController.CreateParameter("id", customReportTemplate.Id),
                dbController.CreateParameter("name", customReportTemplate.Name),
                dbController.CreateParameter("description", customReportTemplate.Description),
                dbController.CreateParameter("columns", JsonConvert.SerializeObject(customReportTemplate.Columns))
            };
        }

        /// <summary>
        /// This is a single-parameter array for lookups by template id.
        /// </summary>
        internal static IDbDataParameter[] CreateIdParams(IDbController dbController, int id)
        {
            return new[]
            {
                dbController.CreateParameter("id", id)
            };
        }

        /// <summary>
        /// This is a single-parameter array for lookups by template name.
        /// </summary>
        internal static IDbDataParameter[] CreateNameParams(IDbController dbController, string name)
        {
            return new[]
            {
                dbController.CreateParameter("name", name)
            };
        }
    }
}
