/*
 * Renders report data as a complete HTML page of bordered tables, returned as UTF-8 bytes.
 * ExportSections writes one optional heading and one table per row formatter, and ExportTable
 * writes a single table from a template's columns and rows. Both build an HTML body in a
 * StringBuilder and insert it into a shared page template. WriteRow appends a data row to whatever
 * builder the formatter carries, so rows it writes land in the same output as the rest of the
 * table.
 */
namespace ReportExport
{
    using System.Text;
    using System.Net;
    using System.Collections.Generic;
    using OBROVIK.Utility.Common.ImportExport.Models;

    internal class HtmlTableExporter : ReportExporterBase<StringBuilderColumnFormatter>
    {
        /// <summary>
        /// The CSS braces are doubled because this string goes through string.Format, which turns
        /// each pair into one literal brace; {0} is where the generated body is placed.
        /// </summary>
        private static readonly string _baseHtml = @"<!DOCTYPE html>
                                <html>
                                    <head>
                                    <style>
                                    table, th, td {{
                                        border: 1px solid black;
                                        border-collapse: collapse;
                                    }}
                                    th, td {{
                                        padding: 5px;
                                    }}
                                    th {{
                                        text-align: left;
                                    }}
                                    </style>
                                    </head>
                                    <body>
                                        {0}
                                    </body>
                                </html>";
        private static readonly string _titleHtml = "<h4 style=\"margin-bottom: 0;\">{0}</h4>";

        public override byte[] ExportSections(FormatColumnParameters parameters)
        {
            var builder = new StringBuilder();
            foreach (var rowFormatter in RowFormatters)
            {
                // Each section gets a new formatter, but all of them wrap the same builder, so
                // output written during Head and Foot lands inside this section's table.
                var export = new StringBuilderColumnFormatter(builder, parameters);
                var title = rowFormatter.Metadata.GetChapter(parameters.Localizer);
                if (!string.IsNullOrEmpty(title))
                {
                    // The title is HTML-encoded and is written only when it is non-empty;
                    // otherwise the table follows with no heading.
                    builder.AppendFormat(_titleHtml, WebUtility.HtmlEncode(title));
                }
                builder.AppendLine("<table style=\"width: 100%; margin-bottom: 15px;\">");

                var columnValues = rowFormatter.Metadata.GetHeader(parameters.Localizer);
                builder.AppendLine(CreateHtmlRow(columnValues, "th"));

                // Head runs after the header row and before the data rows, and Foot runs after
                // them, so anything they write falls between the header and the closing tag.
                rowFormatter.Head(rowFormatter, export);

                foreach (var obj in rowFormatter.DataList)
                {
                    var values = rowFormatter.Metadata.GetValues<object>(parameters, obj);
                    builder.AppendLine(CreateHtmlRow(values, "td"));
                }

                rowFormatter.Foot(rowFormatter, export);
                builder.AppendLine("</table>");
            }
            // GetBytes returns the encoded text without a UTF-8 byte order mark.
            return System.Text.Encoding.UTF8.GetBytes(string.Format(_baseHtml, builder.ToString()));
        }

        public override byte[] ExportTable(ReportTemplate parameters)
        {
            var builder = new StringBuilder();

            builder.AppendLine("<table style=\"width: 100%; margin-bottom: 15px;\">");
            // The column values become the header cells, and each row's values are written in the
            // order its Values yields them.
            builder.AppendLine(CreateHtmlRow(parameters.Columns.Values, "th"));

            foreach (var rowDictionary in parameters.Rows)
            {
                builder.AppendLine(CreateHtmlRow(rowDictionary.Values, "td"));
            }

            builder.AppendLine("</table>");
            return System.Text.Encoding.UTF8.GetBytes(string.Format(_baseHtml, builder.ToString()));
        }

        protected override void WriteRow(ReportItem rowFormatter, StringBuilderColumnFormatter export)
        {
            // The cell strings come from the base class's AppendData and are written to the
            // formatter's builder rather than to a local one.
            var values = base.AppendData(rowFormatter, export.Parameters);
            export.Builder.AppendLine(this.CreateHtmlRow(values, "td"));
        }

        private string CreateHtmlRow(IEnumerable<string> row, string type = "td")
        {
            var rowBuilder = new StringBuilder();

            rowBuilder.AppendLine("<tr>");
            foreach (var column in row)
            {
                // Each cell is HTML-encoded, so markup inside a value is shown as text; an empty
                // row gives a bare tr pair.
                rowBuilder.AppendLine($"<{type}>{WebUtility.HtmlEncode(column)}</{type}>");
            }
            rowBuilder.AppendLine("</tr>");

            return rowBuilder.ToString();
        }
    }
}
