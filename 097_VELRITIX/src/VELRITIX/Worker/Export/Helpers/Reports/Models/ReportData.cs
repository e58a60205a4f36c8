/*
 * Holds a report as plain strings: one header text per column and a list of rows, each mapping
 * columns to cell text. Both start out empty.
 */
namespace VELRITIX.Worker.Export.Helpers.Reports.Models
{
    using System.Collections.Generic;

    using Utility.DomainModel.Reports.Templates.Enums;

    internal class ReportData
    {
        internal Dictionary<ReportColumn, string>                               Headers { get; set; } = new Dictionary<ReportColumn, string>();
        internal List<Dictionary<ReportColumn, string>> Rows    { get; set; } = new List<Dictionary<ReportColumn, string>>();
    }
}
