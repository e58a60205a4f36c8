/*
 * Builds CSV report bytes, either from the inherited list of table descriptions or from a flat
 * ReportData, writing rows through CsvWriter to a UTF-8 StreamWriter over a MemoryStream. For
 * tables, each section gets an optional title row, a header row, its entries and two blank rows,
 * and start and finish hooks run around the entries. The total-row handler writes through the
 * writer passed in the event args, so its output lands in the stream at the point where it is
 * called.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs;
using VELRITIX.Worker.Export.Helpers.Reports.Models;
using VELRITIX.Worker.Export.Helpers.Reports.Models.Abstract;
using OBROVIK.Utility.Common.CSV;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder;

internal class CsvFormat : FormatCreator<AddCsvRowEventArgs>
{
    public override byte[] CreateReport(FormatColumnParameters formatParameters)
    {
        MemoryStream memoryStream = new();
        StreamWriter writer = new(memoryStream, Encoding.UTF8);
        foreach (ITableInformation tableInformation in TablesInformation)
        {
            // One args object per table shares the report's writer, so anything a hook writes
            // appears inside this table's section.
            AddCsvRowEventArgs eventArgs = new(writer, formatParameters);
            string localizedHeaderTitle = tableInformation.Formater.GetLocalizedHeaderTitle(formatParameters.Localizer);
            if (!string.IsNullOrEmpty(localizedHeaderTitle))
            {
                CsvWriter.WriteCsvRow(writer, new List<string> { localizedHeaderTitle });
            }

            CsvWriter.WriteCsvRow(writer, tableInformation.Formater.GetHeaderRow(formatParameters.Localizer));
            tableInformation.PerformOnStartRowsAdded(tableInformation, eventArgs);
            foreach (object tableRow in tableInformation.Entries)
            {
                IEnumerable<string> rowItems = tableInformation.Formater.GetTableRow<object>(formatParameters, tableRow);
                CsvWriter.WriteCsvRow(writer, rowItems);
            }

            tableInformation.PerformOnFinishRowsAdded(tableInformation, eventArgs);
            // Two blank rows separate one table from the next.
            CsvWriter.WriteEmptyRows(writer, 2);
        }

        // StreamWriter buffers its output, so without this flush the last rows would be missing
        // from the array. Because the writer was created with Encoding.UTF8, it also writes a
        // byte-order mark at the start of the stream.
        writer.Flush();
        memoryStream.Position = 0;

        return memoryStream.ToArray();
    }

    public override byte[] CreateReport(ReportData report)
    {
        MemoryStream memoryStream = new();
        StreamWriter writer = new(memoryStream, Encoding.UTF8);
        // Cells line up under the headers only if each row dictionary lists its values in the same
        // column order as Headers.
        CsvWriter.WriteCsvRow(writer, report.Headers.Values);

        foreach (Dictionary<ReportColumn, string> row in report.Rows)
        {
            CsvWriter.WriteCsvRow(writer, row.Values);
        }

        writer.Flush();
        memoryStream.Position = 0;

        return memoryStream.ToArray();
    }

    protected override void AddTotalRowHandler(ITableInformation tableInformation,
        AddCsvRowEventArgs parameters)
    {
        CsvWriter.WriteCsvRow(parameters.Writer, CreateTotalRow(tableInformation, parameters.ColumnParameters));
    }
}
