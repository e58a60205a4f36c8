/*
 * Builds a report whose columns come from a stored custom template and returns it as the bytes of
 * the requested file format. The template's columns are mapped to a data category through the
 * ColumnCategoryAttribute on each enum field, and only the categories that are present are loaded
 * from the database. Each toner record and each counter record becomes its own row, with the
 * common columns filled in from the common record of the same device. Devices that have neither
 * get a row holding only common values. Cell values are read by reflection and passed through a
 * shared formatter map keyed by property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;

using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Attributes;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters;
using VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.Models;
using IoC = OBROVIK.Utility.Ioc.IoC;


namespace VELRITIX.Worker.Export.Helpers.Reports.Generator;
internal class Custom : IReportGenerator
{
    #region Static Fields

    private static readonly Lazy<ILogger<Custom>> _loggerLazy = IoC.Instance().GetLazy<ILogger<Custom>>();
    private static readonly Lazy<IReportsDataAccess> _reportsDataAccessLazy = IoC.Instance().GetLazy<IReportsDataAccess>();
    /// <summary>
    /// Merged column formatters, built once on first use; when two sources share a key, the earlier
    /// source wins, in the order properties, errors, toners, counters.
    /// </summary>
    private static readonly Lazy<Dictionary<string, IColumnFormater>> _columnFormatersLazy = new(() =>
    {
        var result = new Dictionary<string, IColumnFormater>();
        foreach (var cf in new PropertiesFormater().ColumnFormaters.Where(cf => !result.ContainsKey(cf.Key)))
        { result.Add(cf.Key, cf.Value); }
        foreach (var cf in new global::ReportExport.ErrorsReportColumns().ColumnFormaters.Where(cf => !result.ContainsKey(cf.Key)))
        { result.Add(cf.Key, cf.Value); }
        foreach (var cf in new global::ReportExport.TonersReportColumns().ColumnFormaters.Where(cf => !result.ContainsKey(cf.Key)))
        { result.Add(cf.Key, cf.Value); }
        foreach (var cf in new global::ReportExport.CounterReportColumns().ColumnFormaters.Where(cf => !result.ContainsKey(cf.Key)))
        { result.Add(cf.Key, cf.Value); }
        return result;
    });

    /// <summary>
    /// Public instance properties of each entry type, used to find a column's value by matching the
    /// property name to the column's enum name; lookups only ever use these three categories.
    /// </summary>
    private static readonly Lazy<Dictionary<Category, IEnumerable<PropertyInfo>>> _entryPropertiesLazy = new(() => new()
    {
        { Category.CommonReport, typeof(CommonReport).GetProperties(BindingFlags.Instance | BindingFlags.Public) },
        { Category.TonersReport, typeof(TonersReport).GetProperties(BindingFlags.Instance | BindingFlags.Public) },
        { Category.CounterReport, typeof(CounterReport).GetProperties(BindingFlags.Instance | BindingFlags.Public) }
    });

    #endregion Static Fields

    #region Static Properties

    private static ILogger<Custom>                                   _logger                => _loggerLazy.Value;
    private static IReportsDataAccess                                _reportsDataAccess     => _reportsDataAccessLazy.Value;
    private static Dictionary<string, IColumnFormater>               _columnFormaters        => _columnFormatersLazy.Value;
    private static Dictionary<Category, IEnumerable<PropertyInfo>>   _entryProperties        => _entryPropertiesLazy.Value;

    #endregion Static Properties

    #region Fields

    private IEnumerable<string> _deviceIds;
    private int                 _customTemplateId;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// The device ids are enumerated several times: once to seed the inclusion map and once for
    /// each category query.
    /// </summary>
    public Custom(IEnumerable<string> deviceIds, int customTemplateId)
    {
        _deviceIds          = deviceIds;
        _customTemplateId   = customTemplateId;
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// The report data is fully built before the creator chosen by parameters.Format serialises it.
    /// </summary>
    public byte[] GenerateReport(GenerateParameters parameters) => FormatBuilder.FormatFactory
        .CreateFormatCreator(parameters.Format)
        .CreateReport(GetReportData(parameters));

    public string GetFileFormat(ReportFileFormat format) => format.ToString();

    #endregion Public Methods

    #region Private Methods

    private ReportData GetReportData(GenerateParameters parameters)
    {
        var formatParams    = new FormatColumnParameters(parameters.Locale);
        var template        = _reportsDataAccess.GetCustomTemplate(_customTemplateId);
        // Columns with no category attribute, or with Category.Unknown, are dropped here, so they
        // get neither a header nor a cell.
        var categories      = GetColumnCategories(template.Columns);
        var report          = new ReportData();
        foreach (var column in categories)
        {
            // The header text is a localizer key made from the upper-cased column name, so a
            // column named Foo looks up RPT_COLUMN_FOO.
            report.Headers.Add(column.Key, formatParams.Localizer.Localize($"RPT_COLUMN_{column.Key.ToString().ToUpperInvariant()}"));
        }

        IEnumerable<CommonReport>?  common  = null;
        // Common data is loaded only when some column needs it; otherwise common stays null, and
        // every common cell in toner or counter rows is empty.
        if (categories.ContainsValue(Category.CommonReport))
        {
            common = _reportsDataAccess.GetCommonReportProperties(_deviceIds, parameters.Database);
        }

        // Marks which devices have received a toner or counter row; ToDictionary throws if the
        // same id appears twice.
        var included    = _deviceIds.ToDictionary(id => id, id => false);
        if (categories.ContainsValue(Category.TonersReport))
        {
            var toners  = _reportsDataAccess.GetTonersReportProperties(_deviceIds, parameters.Database);
            foreach (var toner in toners)
            {
                var row         = new Dictionary<ReportColumn, string>();
                // A linear search of the common records for each row; a null result yields empty
                // common cells.
                var relatedCom  = common?.FirstOrDefault(c => c.DeviceId == toner.DeviceId);
                // The indexer adds the key if a returned record has an id that is not in the list.
                included[toner.DeviceId] = true;
                foreach (var columnCategory in categories)
                {
                    switch (columnCategory.Value)
                    {
                        case Category.CommonReport:
                            row.Add(columnCategory.Key, GetFormatedValue(_entryProperties[Category.CommonReport].FirstOrDefault(p => p.Name == columnCategory.Key.ToString()), relatedCom, formatParams));
                            break;

                        case Category.TonersReport:
                            row.Add(columnCategory.Key, GetFormatedValue(_entryProperties[Category.TonersReport].FirstOrDefault(p => p.Name == columnCategory.Key.ToString()), toner, formatParams));
                            break;
                        // Counter columns, and any other category, are left empty in a toner row.
                        default:
                            row.Add(columnCategory.Key, string.Empty);
                            break;
                    }
                }

                report.Rows.Add(row);
            }
        }

        // Counter rows are separate from toner rows, so a device with both kinds of data appears
        // in at least two rows.
        if (categories.ContainsValue(Category.CounterReport))
        {
            var countersReports = _reportsDataAccess.GetCountersReportProperties(_deviceIds, parameters.Database);
            foreach (var counter in countersReports)
            {
                var row         = new Dictionary<ReportColumn, string>();
                var relatedCom = common?.FirstOrDefault(c => c.DeviceId == counter.DeviceId);
                included[counter.DeviceId] = true;
                foreach (var columnCategory in categories)
                {
                    switch (columnCategory.Value)
                    {
                        case Category.CommonReport:
                            row.Add(columnCategory.Key, GetFormatedValue(_entryProperties[Category.CommonReport].FirstOrDefault(p => p.Name == columnCategory.Key.ToString()), relatedCom, formatParams));
                            break;

                        case Category.CounterReport:
                            row.Add(columnCategory.Key, GetFormatedValue(_entryProperties[Category.CounterReport].FirstOrDefault(p => p.Name == columnCategory.Key.ToString()), counter, formatParams));
                            break;
                        default:
                            row.Add(columnCategory.Key, string.Empty);
                            break;
                    }
                }

                report.Rows.Add(row);
            }
        }

        // Devices that got no toner or counter row, which is every device when only common columns
        // were chosen, are covered here.
        foreach (var deviceId in (from entry in included where !entry.Value select entry.Key))
        {

            var relatedCom  = common?.FirstOrDefault(c => c.DeviceId == deviceId);

            // A device with no common record gets no row at all.
            if(relatedCom is not null)
            {
                var row         = new Dictionary<ReportColumn, string>();

                foreach (var columnCategory in categories)
                {
                    if (columnCategory.Value == Category.CommonReport)
                    {
                        row.Add(columnCategory.Key, GetFormatedValue(_entryProperties[Category.CommonReport].FirstOrDefault(p => p.Name == columnCategory.Key.ToString()), relatedCom, formatParams));
                    }
                    else
                    {
                        row.Add(columnCategory.Key, string.Empty);
                    }
                }

                report.Rows.Add(row);
            }
        }

        return report;
    }

    /// <summary>
    /// Reads each column's category from the attribute on its enum field; if a column is repeated,
    /// only its first occurrence is kept.
    /// </summary>
    private Dictionary<ReportColumn, Category> GetColumnCategories(List<ReportColumn> columns)
    {
        var result = new Dictionary<ReportColumn, Category>();
        foreach (var column in columns)
        {
            if (column.GetType().GetTypeInfo().GetField(column.ToString()).GetCustomAttribute<ColumnCategoryAttribute>(false) is ColumnCategoryAttribute columnCategory &&
                columnCategory.Category != Category.Unknown && !result.ContainsKey(column))
            {
                result.Add(column, columnCategory.Category);
            }
        }
        return result;
    }

    /// <summary>
    /// Returns an empty string for a missing entry or a null property value. A formatter registered
    /// under the property name is used when there is one; otherwise the value's ToString result is
    /// returned.
    /// </summary>
    protected string GetFormatedValue<T>(PropertyInfo property, T? entry, FormatColumnParameters parameters)
    {
        if (entry is null)
        { return string.Empty; }

        var value = property.GetValue(entry, null);
        if (value is null)
        { return string.Empty; }

        if (_columnFormaters.TryGetValue(property.Name, out var columnFormater))
        { return columnFormater.FormatValue(parameters, value); }

        return value.ToString()!;
    }

    #endregion Private Methods
}
