/*
 * Builds parameter arrays for custom report template commands: a lookup by id, a lookup by name,
 * and a full field set for writing a template. The parameter names match the column names that
 * CustomReportTemplatesConverter reads back. The column list is stored as JSON text in the same
 * form that the converter parses.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates;
using Newtonsoft.Json;
using OBROVIK.DataAccess.DbController.Controller;
using System.Data;

namespace  VELRITIX.DataAccess.Data.Reports.Helpers
{
	internal class CustomTemplatesDbParamsHelper
	{
        internal static IDbDataParameter[] CreateCustomTemplateIdParams(IDbController dbController, int customTemplateId)
        {
            return new[] { dbController.CreateParameter("id", customTemplateId) };
        }

        internal static IDbDataParameter[] CreateCustomTemplateNameParams(IDbController dbController, string customTemplateName)
        {
            return new[] { dbController.CreateParameter("name", customTemplateName) };
        }

        /// <summary>
        /// The id travels with the other fields in one array. A null Columns list serializes to the
        /// JSON text null, which deserializes back to null.
        /// </summary>
        internal static IDbDataParameter[] CreateGeneralTemplateParameters(IDbController dbController, CustomReportTemplate customReportTemplate)
        {
            return new[]
            {
                dbController.CreateParameter("id", customReportTemplate.Id),
                dbController.CreateParameter("name", customReportTemplate.Name),
                dbController.CreateParameter("description", customReportTemplate.Description),
                dbController.CreateParameter("columns", JsonConvert.SerializeObject(customReportTemplate.Columns))
            };
        }
    }
}
