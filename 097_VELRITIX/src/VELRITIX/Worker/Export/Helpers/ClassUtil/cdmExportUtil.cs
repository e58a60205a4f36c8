/*
 * Convert fixes the column order once, resolves the client's culture, then asks GetCellValue for
 * every row and column pair, so each data row lines up with the header. Only the two status
 * columns are localized, through the status converter and the resource manager. Every other value
 * passes through as its stored text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.Enums;
using VELRITIX.Worker.Export.Helpers.Converters;
using VELRITIX.Worker.Export.Helpers.ExportWorkers;
using OBROVIK.Utility.Resources;

namespace VELRITIX.Worker.Export.Helpers.ClassUtil
{
    /// <summary>
    /// Turns the device rows of a view into the export model: one header cell per requested
    /// column (the column name) and one text cell per column for each device.
    /// </summary>
    public class cdmExportUtil
    {
        /// <summary>
        /// May be null; status cells are then written as stored instead of localized.
        /// </summary>
        private readonly IResourceManager _resourceManager;
        /// <summary>
        /// One converter is shared by all cells. It maps a DeviceStatus to the resource key that
        /// GetString looks up.
        /// </summary>
        private readonly LocalizedDeviceStatusConverter _statusConverter = new LocalizedDeviceStatusConverter();

        public cdmExportUtil(IResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
        }

        public ExportModel Convert(string name, IEnumerable<ColumnsTypes> columns, IEnumerable<DeviceRow> rows, string clientLocale)
        {
            // The columns are materialized once so the header and every row walk the same columns
            // in the same order. A null column set gives an empty header and one empty list per
            // row.
            var columnList = (columns ?? Enumerable.Empty<ColumnsTypes>()).ToList();
            var culture = GetCulture(clientLocale);

            var model = new ExportModel
            {
                Name = name,
                Header = columnList.Select(c => c.ToString()).ToList()
            };

            // A null row sequence leaves Data with no rows. A null row inside it still gets a full
            // row of empty cells, because GetCellValue checks row for null.
            foreach (var row in rows ?? Enumerable.Empty<DeviceRow>())
            {
                model.Data.Add(columnList.Select(c => GetCellValue(row, c, culture)).ToList());
            }

            return model;
        }

        private string GetCellValue(DeviceRow row, ColumnsTypes column, CultureInfo culture)
        {
            // A missing property map, an absent column key and a null value all become an empty
            // cell rather than failing.
            if (row?.Properties == null || !row.Properties.TryGetValue(column, out var property) || property?.Value == null)
            {
                return string.Empty;
            }

            // Device states are written as their localized text; other values as stored.
            if ((column == ColumnsTypes.Status || column == ColumnsTypes.DeviceStatus)
                && Enum.TryParse(property.Value, out DeviceStatus status)
                && _resourceManager != null && _statusConverter.ContainsKey(status))
            {
                // This branch needs a resource manager and a status the converter knows. For
                // example, a value that does not parse as DeviceStatus falls through and is
                // written as stored.
                return _resourceManager.GetString(_statusConverter.GetValue(status), culture);
            }

            return property.Value;
        }

        /// <summary>
        /// A null or empty locale, or a name .NET does not recognize, falls back to the thread's
        /// current culture instead of throwing.
        /// </summary>
        private static CultureInfo GetCulture(string clientLocale)
        {
            if (string.IsNullOrEmpty(clientLocale))
            {
                return CultureInfo.CurrentCulture;
            }

            try
            {
                return CultureInfo.GetCultureInfo(clientLocale);
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.CurrentCulture;
            }
        }
    }
}
