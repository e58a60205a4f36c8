/*
 * Turns rows from a data reader into custom report template objects. One helper maps the current
 * row into a template: the id, the name, an optional description, and a JSON "columns" text that
 * becomes the column list. Two entry points drive the reader. One reads a single row and returns
 * null when there is none. The other collects every remaining row into a list. Both call Read
 * themselves, so the reader must not already be advanced past the row that is wanted.
 */
using OBROVIK.DataAccess.DbController.Extensions;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;

namespace VELRITIX.DataAccess.Data.Reports.Converters
{
	internal class CustomReportTemplatesConverter
	{
        internal static CustomReportTemplate ConvertCustomTemplate(IDataReader dataReader)
        {
            return dataReader.Read() ? ConvertSingleCustomTemplate(dataReader) : null;
        }


        internal static List<CustomReportTemplate> ConvertCustomTemplates(IDataReader dataReader)
        {
            var customTemplates = new List<CustomReportTemplate>();

            while (dataReader.Read())
            {
                CustomReportTemplate customTemplate = ConvertSingleCustomTemplate(dataReader);
                customTemplates.Add(customTemplate);
            }

            return customTemplates;
        }

        /// <summary>
        /// Reads only the current row, so the caller must already have had Read return true. Id,
        /// name and columns are read directly, while description goes through the nullable helper.
        /// </summary>
        private static CustomReportTemplate ConvertSingleCustomTemplate(IDataReader dataReader)
        {
            CustomReportTemplate customTemplate = new CustomReportTemplate
            {
                Id = dataReader.GetInt32(dataReader.GetOrdinal("id")),
                Name = dataReader.GetString(dataReader.GetOrdinal("name")),
                Description = dataReader.GetStringNullable("description"),
            };
            var columns = dataReader.GetString(dataReader.GetOrdinal("columns"));
            // The columns text is the JSON that CustomTemplatesDbParamsHelper writes with
            // SerializeObject, so both sides share one format.
            customTemplate.Columns = JsonConvert.DeserializeObject<List<Utility.DomainModel.Reports.Templates.Enums.ReportColumn>>(columns);
            return customTemplate;
        }
    }
}
