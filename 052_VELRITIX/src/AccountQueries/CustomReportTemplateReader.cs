using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Common.Common;
using Newtonsoft.Json;
using System.Data;

namespace AccountQueries;

/// <summary>
/// Maps a <see cref="CustomReportTemplate"/> from an <see cref="IDataReader"/> row.
/// </summary>
internal class CustomReportTemplateReader
{
    /// <summary>
    /// Maps a single <see cref="CustomReportTemplate"/> (read first row and advance reader).
    /// </summary>
    /// <param name="reader">
    /// Opened reader positioned before the first row.
    /// </param>
    internal static CustomReportTemplate? ReadSingle(IDataReader reader)
    {
        // Only one row is consumed, so any further rows stay unread; returns null when the result
        // set is empty.
        return reader.Read() ? MapRow(reader) : null;
    }

    /// <summary>
    /// Maps a list of <see cref="CustomReportTemplate"/> (read all rows).
    /// </summary>
    /// <param name="reader">
    /// Opened reader positioned before the first row.
    /// </param>
    internal static List<CustomReportTemplate> ReadAll(IDataReader reader)
    {
        var results = new List<CustomReportTemplate>();

        // Each row is mapped as it is read, so an empty result set gives an empty list, never
        // null.
        while (reader.Read())
        {
            var obj = MapRow(reader);
            results.Add(obj);
        }

        return results;
    }

    /// <summary>
    /// Maps the current row of <paramref name="reader" /> into a <see cref="CustomReportTemplate" /> object.
    /// Columns list is deserialized from JSON.
    /// </summary>
    /// <param name="reader">Source <see cref="IDataReader"/> positioned on a row.</param>

    private static CustomReportTemplate MapRow(IDataReader reader)
    {
        var result = new CustomReportTemplate
                     {
                         Id = reader.GetInt32(reader.GetOrdinal("id")),
                         Name = reader.GetString(reader.GetOrdinal("name")),
                         Description = reader.GetStringNullable("description")
                     };
        // The columns field is read with GetString, so a NULL value in the database throws instead
        // of yielding an empty list.
        string columnsJson = reader.GetString(reader.GetOrdinal("columns"));
        // A JSON literal "null" deserializes to null, leaving Columns null rather than empty;
        // malformed JSON throws a JsonReaderException.
        result.Columns = JsonConvert.DeserializeObject<List<ReportColumn>>(columnsJson);
        return result;
    }

}
