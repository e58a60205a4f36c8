/*
 * Builds a report file from a stored custom template. GenerateData loads the template, maps each
 * selected column to a category and localizes the headers. It then fills rows from toner, counter
 * and common device data, and Generate hands the finished table to a writer chosen by the
 * requested format. Cell values are read from public properties by reflection and formatted either
 * through a shared formatter table keyed by name or with plain ToString. The data access, logger,
 * formatter table and property lists are static lazies, shared by all instances and built on first
 * use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Attributes;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.ImportExport;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;

namespace ReportExport
{
    internal class ReportGenerator : IReportGenerator
    {
        private static readonly Lazy<ILogger<ReportGenerator>> logger = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<ReportGenerator>>();
        private static readonly Lazy<IReportsDataAccess> reportsDataAccess = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<IReportsDataAccess>();
        /// <summary>
        /// Merges the formatter pairs of the default set and the errors, toners and counter column
        /// sets into one table. The ContainsKey filter makes the earliest set win on a duplicate
        /// key, so a later set cannot replace a default formatter.
        /// </summary>
        private static readonly Lazy<Dictionary<string, IColumnFormater>> formaters = new Lazy<Dictionary<string, IColumnFormater>>(() =>
        {
            var result = new Dictionary<string, IColumnFormater>();

            foreach (var formater in new DefaultColumnFormatters().b().Where(f => !result.ContainsKey(f.Key)))
            {
                result.Add(formater.Key, formater.Value);
            }
            foreach (var formater in new ErrorsReportColumns().b().Where(f => !result.ContainsKey(f.Key)))
            {
                result.Add(formater.Key, formater.Value);
            }
            foreach (var formater in new TonersReportColumns().b().Where(f => !result.ContainsKey(f.Key)))
            {
                result.Add(formater.Key, formater.Value);
            }
            foreach (var formater in new CounterReportColumns().b().Where(f => !result.ContainsKey(f.Key)))
            {
                result.Add(formater.Key, formater.Value);
            }

            return result;
        });
        /// <summary>
        /// Only the three categories that produce cell values have entries. Columns of any other
        /// category take the empty-cell branches and never index this table.
        /// </summary>
        private static readonly Lazy<Dictionary<Category, IEnumerable<PropertyInfo>>> propertiesByCategory = new Lazy<Dictionary<Category, IEnumerable<PropertyInfo>>>(() => new Dictionary<Category, IEnumerable<PropertyInfo>>()
        {
            {Category.Common, typeof(CommonReport).GetProperties(BindingFlags.Instance | BindingFlags.Public)},
            {Category.Toner, typeof(TonersReport).GetProperties(BindingFlags.Instance | BindingFlags.Public)},
            {Category.Counter, typeof(CounterReport).GetProperties(BindingFlags.Instance | BindingFlags.Public)},
        });

        private readonly IEnumerable<string> deviceIds;
        private readonly int templateId;

        public ReportGenerator(IEnumerable<string> deviceIds, int templateId)
        {
            this.deviceIds = deviceIds;
            this.templateId = templateId;
        }

        public byte[] Generate(GenerateParameters parameters)
        {
            var data = GenerateData(parameters);

            // The whole table is built before the writer is created, so template and data errors
            // surface before any output is written.
            return WriterFactory.Create(parameters.Format).A(data);
        }

        public string GetMimeType(ReportFileFormat format) => format.ToString();

        private ReportTemplate GenerateData(GenerateParameters parameters)
        {
            // The same locale drives both header localization and value formatting.
            var formatParameters = new FormatColumnParameters(parameters.Locale);
            var template = reportsDataAccess.Value.GetCustomTemplate(templateId);
            var columns = GetColumnMap(template.Columns);
            var data = new ReportTemplate();

            foreach (var column in columns)
            {
                // The header text is looked up by a key built from the column name. For example, a
                // column named Model looks up RPT_COLUMN_MODEL in the requested locale.
                data.Columns.Add(column.Key, formatParameters.Localizer.Localize("RPT_COLUMN_" + column.Key.ToString().ToUpperInvariant()));
            }

            // This stays null when no selected column is in the Common category. The lookups below
            // then yield null, FormatPropertyValue returns empty text, and the final pass adds no
            // rows.
            IEnumerable<CommonReport> commonReports = null;
            if (columns.ContainsValue(Category.Common))
            {
                commonReports = reportsDataAccess.Value.GetCommonReportProperties(deviceIds, parameters.Database);
            }

            // Tracks which requested devices produced a toner or counter row. ToDictionary throws
            // on duplicate ids in deviceIds, while the indexer sets below simply add any returned
            // id that was not requested.
            var ids = deviceIds.ToDictionary(id => id, id => false);

            if (columns.ContainsValue(Category.Toner))
            {
                // Each toner entry becomes its own row, so a device with two toner entries gets
                // two rows that repeat the same common values. Counter columns stay empty in these
                // rows.
                foreach (var toner in reportsDataAccess.Value.GetTonersReportProperties(deviceIds, parameters.Database))
                {
                    var row = new Dictionary<ReportColumn, string>();
                    var commonReport = commonReports?.FirstOrDefault(report => report.DeviceId == toner.DeviceId);

                    ids[toner.DeviceId] = true;
                    foreach (var column in columns)
                    {
                        switch (column.Value)
                        {
                            case Category.Common:
                                row.Add(column.Key, FormatPropertyValue(propertiesByCategory.Value[Category.Common].FirstOrDefault(x => x.Name == column.Key.ToString()), commonReport, formatParameters));
                                break;
                            case Category.Toner:
                                row.Add(column.Key, FormatPropertyValue(propertiesByCategory.Value[Category.Toner].FirstOrDefault(x => x.Name == column.Key.ToString()), toner, formatParameters));
                                break;
                            default:
                                row.Add(column.Key, string.Empty);
                                break;
                        }
                    }
                    data.Rows.Add(row);
                }
            }
            if (columns.ContainsValue(Category.Counter))
            {
                // This pass mirrors the toner pass, with toner columns left empty. A device with
                // both kinds of data therefore appears in separate toner and counter rows, not in
                // one merged row.
                foreach (var counter in reportsDataAccess.Value.GetCountersReportProperties(deviceIds, parameters.Database))
                {
                    var row = new Dictionary<ReportColumn, string>();
                    var commonReport = commonReports?.FirstOrDefault(report => report.DeviceId == counter.DeviceId);

                    ids[counter.DeviceId] = true;
                    foreach (var column in columns)
                    {
                        switch (column.Value)
                        {
                            case Category.Common:
                                row.Add(column.Key, FormatPropertyValue(propertiesByCategory.Value[Category.Common].FirstOrDefault(x => x.Name == column.Key.ToString()), commonReport, formatParameters));
                                break;
                            case Category.Counter:
                                row.Add(column.Key, FormatPropertyValue(propertiesByCategory.Value[Category.Counter].FirstOrDefault(x => x.Name == column.Key.ToString()), counter, formatParameters));
                                break;
                            default:
                                row.Add(column.Key, string.Empty);
                                break;
                        }
                    }
                    data.Rows.Add(row);
                }
            }

            // Devices with no toner or counter row still get a row of their common values, but
            // only if a common report exists for them. When no Common columns are selected, every
            // such device is skipped.
            foreach (var deviceId in ids.Where(x => !x.Value).Select(x => x.Key))
            {
                var commonReport = commonReports?.FirstOrDefault(report => report.DeviceId == deviceId);

                if (commonReport == null)
                {
                    continue;
                }

                var row = new Dictionary<ReportColumn, string>();

                foreach (var column in columns)
                {
                    if (column.Value == Category.Common)
                    {
                        row.Add(column.Key, FormatPropertyValue(propertiesByCategory.Value[Category.Common].FirstOrDefault(x => x.Name == column.Key.ToString()), commonReport, formatParameters));
                    }
                    else
                    {
                        row.Add(column.Key, string.Empty);
                    }
                }
                data.Rows.Add(row);
            }

            return data;
        }

        /// <summary>
        /// Reads ColumnCategoryAttribute from the enum field whose name matches each column.
        /// Columns without the attribute, in the Base category, or repeated in the template are
        /// dropped, so a column listed twice yields one header.
        /// </summary>
        private Dictionary<ReportColumn, Category> GetColumnMap(List<ReportColumn> columns)
        {
            var columnMap = new Dictionary<ReportColumn, Category>();

            foreach (var column in columns)
            {
                var attribute = column.GetType().GetTypeInfo().GetField(column.ToString()).GetCustomAttribute<ColumnCategoryAttribute>(false);

                if (attribute != null && attribute.Category != Category.Base && !columnMap.ContainsKey(column))
                {
                    columnMap.Add(column, attribute.Category);
                }
            }

            return columnMap;
        }

        /// <summary>
        /// Returns empty text when the report object is missing or the property value is null.
        /// Otherwise a formatter registered under the property name formats the value with the
        /// locale parameters, and values with no formatter fall back to ToString.
        /// </summary>
        protected string FormatPropertyValue<T>(PropertyInfo property, T report, FormatColumnParameters formatParameters)
        {
            if (report == null)
            {
                return string.Empty;
            }

            var value = property.GetValue(report, null);

            if (value == null)
            {
                return string.Empty;
            }

            if (formaters.Value.TryGetValue(property.Name, out var formater))
            {
                return formater.FormatValue(formatParameters, value);
            }

            return value.ToString();
        }
    }
}
