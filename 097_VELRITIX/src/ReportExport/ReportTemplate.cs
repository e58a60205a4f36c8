/*
 * Holds report table text: a caption for each column, plus rows that map each column to its cell
 * text.
 */
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace ReportExport;

internal class ReportTemplate
{
    #region properties

    internal Dictionary<ReportColumn, string> Columns { get; set; } = new Dictionary<ReportColumn, string>();

    internal List<Dictionary<ReportColumn, string>> Rows { get; set; } = new List<Dictionary<ReportColumn, string>>();

    #endregion
}
