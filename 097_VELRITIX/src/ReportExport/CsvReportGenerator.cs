/*
 * Turns report data into CSV bytes in memory, encoded as UTF-8. For entry-based output, each entry
 * gets an optional title row, a header row, one row per data row and then two empty rows as a
 * separator. The entry's column hooks run before and after its rows are written. Template output
 * writes the column values as the first row, followed by each row's values. WriteItem writes a
 * single formatted item through the formatter's own writer.
 */
using OBROVIK.Utility.Common.CSV;
using OBROVIK.Utility.Common.ImportExport.Models;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ReportExport
{
    internal class CsvReportGenerator : OutageEntry.ReportExporterBase<StreamWriterColumnFormatter>
    {
        public override byte[] ToBytes(FormatColumnParameters parameters)
        {
            var ms = new MemoryStream();
            var writer = new StreamWriter(ms, Encoding.UTF8);
            foreach (var entry in _entries)
            {
                //Config entry column
                var columnConfigurator = new StreamWriterColumnFormatter(writer, parameters);
                // The title text comes from the first column's name function, localized through
                // the parameters.
                string secondColumnName = entry.FirstColumn.ColumnNameFunc(parameters.Localizer);

                // An empty or null title means no title row is written, so the block starts
                // directly with the header.
                if (!string.IsNullOrEmpty(secondColumnName))
                {
                    var maker = new List<string> { secondColumnName};
                    CsvWriter.WriteCsvRow(writer, maker, false);
                }

                //Write header
                CsvWriter.WriteCsvRow(writer, entry.FirstColumn.Header(parameters.Localizer), false);

                // Configuration runs after the header and before the rows, and UpdateSheetColumns
                // runs only after all rows, so the two hooks bracket the data.
                entry.ConfigureSheetColumns(entry, columnConfigurator);
                //Write rows
                foreach (var row in entry.Rows)
                {
                    IEnumerable<string> rowFormated = entry.FirstColumn.Format(parameters, row);
                    CsvWriter.WriteCsvRow(writer, rowFormated, false);
                }

                entry.UpdateSheetColumns(entry, columnConfigurator);
                //Write footer
                CsvWriter.WriteEmptyRows(writer, 2);
            }

            // Flushing pushes the writer's buffered text into the memory stream; without it the
            // returned bytes could be incomplete.
            writer.Flush();
            ms.Position = 0;
            return ms.ToArray();
        }

        public override byte[] ToBytes(ReportTemplate template)
        {
            var ms = new MemoryStream();
            var writer = new StreamWriter(ms, Encoding.UTF8);

            var firstSegment = template.Columns.Values;
            CsvWriter.WriteCsvRow(writer, firstSegment, false);

            foreach (var row in template.Rows)
            {
                var rowFormated = row.Values;
                CsvWriter.WriteCsvRow(writer, rowFormated, false);
            }

            writer.Flush();
            ms.Position = 0;
            return ms.ToArray();
        }

        protected override void WriteItem(ReportItem item, StreamWriterColumnFormatter formatter)
        {
            CsvWriter.WriteCsvRow(formatter.Writer, FormatItem(item, formatter.Parameters), false);
        }
    }
}
