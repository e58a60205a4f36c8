/*
 * Renders report bytes as a UTF-8 HTML page: tables are built into a StringBuilder and then placed
 * into the body of a fixed page template. The table-based overload writes, for each table, an
 * optional h4 title and a table with a th header row, followed by the entries as td rows, with the
 * start and finish hooks running around those entries. The ReportData overload writes a single
 * table of headers and rows. Every cell and title passes through HtmlEncode, so characters such as
 * < and & appear as text rather than markup.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs;
using VELRITIX.Worker.Export.Helpers.Reports.Models;
using VELRITIX.Worker.Export.Helpers.Reports.Models.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder;

internal class HtmlFormat: FormatCreator<AddHtmlRowEventArgs>
{
    public override byte[] CreateReport(FormatColumnParameters formatParameters)
    {
        StringBuilder writer = new();
        foreach (ITableInformation tableInformation in TablesInformation)
        {
            // The args carry this same builder, and both hooks run before the closing tag, so rows
            // a hook appends land inside the table that is still open.
            AddHtmlRowEventArgs eventArgs = new(writer, formatParameters);
            string localizedHeaderTitle = tableInformation.Formater.GetLocalizedHeaderTitle(formatParameters.Localizer);
            if (!string.IsNullOrEmpty(localizedHeaderTitle))
            {
                writer.AppendFormat(headerTemplate, WebUtility.HtmlEncode(localizedHeaderTitle));
            }

            writer.AppendLine("<table style=\"width: 100 %; margin-bottom: 15px;\">");
            IEnumerable<string> headerRow = tableInformation.Formater.GetHeaderRow(formatParameters.Localizer);
            writer.AppendLine(CreateTableRow(headerRow, "th"));
            tableInformation.PerformOnStartRowsAdded(tableInformation, eventArgs);
            foreach (object tableRow in tableInformation.Entries)
            {
                IEnumerable<string> rowItems = tableInformation.Formater.GetTableRow<object>(formatParameters, tableRow);
                writer.AppendLine(CreateTableRow(rowItems));
            }

            tableInformation.PerformOnFinishRowsAdded(tableInformation, eventArgs);
            writer.AppendLine("</table>");
        }

        // The body is passed as a format argument, so braces in report text are not parsed as
        // placeholders. Encoding.UTF8.GetBytes adds no byte-order mark, unlike the CSV stream
        // writer.
        return Encoding.UTF8.GetBytes(string.Format(htmlTemplate, writer.ToString()));
    }

    public override byte[] CreateReport(ReportData report)
    {
        StringBuilder writer = new();
        writer.AppendLine("<table style=\"width: 100 %; margin-bottom: 15px;\">");
        // Columns match the headers only if each row dictionary yields its values in the same
        // order as Headers.
        writer.AppendLine(CreateTableRow(report.Headers.Values, "th"));

        foreach (Dictionary<ReportColumn, string> row in report.Rows)
        {
            writer.AppendLine(CreateTableRow(row.Values));
        }

        writer.AppendLine("</table>");

        return Encoding.UTF8.GetBytes(string.Format(htmlTemplate, writer.ToString()));
    }

    protected override void AddTotalRowHandler(ITableInformation tableInformation,
        AddHtmlRowEventArgs parameters)
    {
        IEnumerable<string> totalRowItems = CreateTotalRow(tableInformation, parameters.ColumnParameters);
        parameters.Writer.AppendLine(CreateTableRow(totalRowItems));
    }

    /// <summary>
    /// Wraps each value in a cell element named by cellNode, which is td by default and th for
    /// header rows. An empty row yields just an empty tr element.
    /// </summary>
    private string CreateTableRow(IEnumerable<string> row, string cellNode = "td")
    {
        StringBuilder rowBuilder = new();
        rowBuilder.AppendLine("<tr>");
        foreach (string rowValue in row)
        {
            rowBuilder.AppendLine($"<{cellNode}>{WebUtility.HtmlEncode(rowValue)}</{cellNode}>");
        }

        rowBuilder.AppendLine("</tr>");

        return rowBuilder.ToString();
    }

    #region Constants

    /// <summary>
    /// The CSS braces are doubled because string.Format reads single braces as placeholders and
    /// would throw on them. {0} receives the generated tables.
    /// </summary>
    private static readonly string htmlTemplate = "<!DOCTYPE html>\r\n                                <html>\r\n                                    <head>\r\n                                    <style>\r\n                                    table, th, td {{\r\n                                        border: 1px solid black;\r\n                                        border-collapse: collapse;\r\n                                    }}\r\n                                    th, td {{\r\n                                        padding: 5px;\r\n                                    }}\r\n                                    th {{\r\n                                        text-align: left;\r\n                                    }}\r\n                                    </style>\r\n                                    </head>\r\n                                    <body>\r\n                                        {0}\r\n                                    </body>\r\n                                </html>";
    
    /// <summary>
    /// The placeholder takes the table title, which is already HTML-encoded.
    /// </summary>
    private static readonly string headerTemplate = "<h4 style=\"margin-bottom: 0;\">{0}</h4>";

    #endregion
}
