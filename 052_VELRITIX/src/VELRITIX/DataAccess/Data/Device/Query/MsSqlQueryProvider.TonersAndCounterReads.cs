/*
 * Holds the SQL Server text for the toner and page-counter queries that the shared QueryProvider
 * base exposes as overridable members, all keyed by the @device_id parameter. Toner snapshots live
 * in DeviceToners, counter snapshots in DeviceCounter, and per-device settings such as exchange
 * periods and container names come from Device. The members only return strings; callers run them
 * and bind every @name they use, and the doubled quotes in each verbatim literal become single
 * quotes, so the server receives quoted identifiers such as "DeviceToners". Most "last" and "for
 * day" lookups use TOP (1) with a descending sort, so they return one row or none.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    internal sealed partial class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Returns every toner snapshot for one device from a cutoff day onward, oldest first, so
        /// trends can be read in time order.
        /// </summary>
        internal override string SelectHistoryTonerBySpecificPeriod
        {
            // Both sides of the comparison are cut to midnight. DATEADD(d, DATEDIFF(d, 0, x), 0)
            // drops the time of day. When @days_shift is bound as a number of days, SQL Server
            // reads it as that many days after its zero date, so DATEDIFF(d, @days_shift, now) is
            // today's day number minus @days_shift. Converting back gives midnight @days_shift
            // days ago. For example, with @days_shift = 30 the cutoff is midnight 30 days before
            // today, and a row at 23:59 on that day still matches.
            get => @"SELECT *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id AND DATEADD(d, DATEDIFF(d, 0, ""added_time""), 0) >= DATEADD(d, DATEDIFF(d, @days_shift, CURRENT_TIMESTAMP), 0) 
              ORDER BY ""added_time"" ASC";

        }

        /// <summary>
        /// Returns the newest toner row for the device by insert order (highest id), not by
        /// added_time. UpdateToners can rewrite added_time, so this may differ from the row with
        /// the latest timestamp. It returns no row when the device has no toner history.
        /// </summary>
        internal override string SelectLastToners
        {
            get => @"SELECT TOP (1) *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id
              ORDER BY ""id"" DESC";
        }
        /// <summary>
        /// Reads the eight per-colour exchange-period columns, the four base colours and their "2"
        /// variants, from the Device row rather than from the toner history.
        /// </summary>
        internal override string SelectPredictionToners
        {
            get => @"SELECT 
                  ""toner_exch_perd_black"",
                  ""toner_exch_perd_cyan"",
                  ""toner_exch_perd_yellow"",
                  ""toner_exch_perd_magenta"",
                  ""toner_exch_perd_black2"",
                  ""toner_exch_perd_cyan2"",
                  ""toner_exch_perd_yellow2"",
                  ""toner_exch_perd_magenta2"" 
              FROM ""Device""
              WHERE ""device_id"" = @device_id";
        }
        internal override string SelectTonersForDay
        {
            // Casting both sides to DATE ignores the time of day, so any @for_day value on the
            // same date selects the same row.
            get => @"SELECT TOP (1) *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id AND CAST(""added_time"" AS DATE) = CAST(@for_day AS DATE)
              ORDER BY ""id"" DESC";
        }
        /// <summary>
        /// Adds one toner snapshot with the eight colour levels and the waste level. The id column
        /// is not in the list and is left for the table to assign. Gateway-only columns such as the
        /// period and usage fields are not set here.
        /// </summary>
        internal override string InsertToners
        {
            get => @"INSERT INTO ""DeviceToners""
                  (""device_id""
                  ,""added_time""
                  ,""toner_level_black""
                  ,""toner_level_cyan""
                  ,""toner_level_yellow""
                  ,""toner_level_magenta""
                  ,""toner_level_black2""
                  ,""toner_level_cyan2""
                  ,""toner_level_yellow2""
                  ,""toner_level_magenta2""
                  ,""toner_level_waste"")
              VALUES
                  (@device_id
                  ,@added_time
                  ,@toner_level_black
                  ,@toner_level_cyan
                  ,@toner_level_yellow
                  ,@toner_level_magenta
                  ,@toner_level_black2
                  ,@toner_level_cyan2
                  ,@toner_level_yellow2
                  ,@toner_level_magenta2
                  ,@toner_level_waste)";
        }


        internal override string UpdateToners
        {
            get => @"UPDATE ""DeviceToners""
              SET 
                ""toner_level_black"" = @toner_level_black,
                ""toner_level_cyan"" = @toner_level_cyan,
                ""toner_level_yellow"" = @toner_level_yellow,
                ""toner_level_magenta"" = @toner_level_magenta,
                ""toner_level_black2"" = @toner_level_black2,
                ""toner_level_cyan2"" = @toner_level_cyan2,
                ""toner_level_yellow2"" = @toner_level_yellow2,
                ""toner_level_magenta2"" = @toner_level_magenta2,
                ""toner_level_waste"" = @toner_level_waste,
                ""added_time"" = @added_time
              WHERE ""id"" = @id";
        }
        

        /// <summary>
        /// Unlike the fixed property strings, this is built from the caller's column list. The list
        /// is passed to Queries.UpdateTonersAsSpecified, and that result is returned unchanged.
        /// </summary>
        internal override string UpdateTonersAsSpecified(List<string> columns) => Queries.UpdateTonersAsSpecified(columns);


        /// <summary>
        /// Inserts the wider gateway form of a toner row in 62 columns: identity and time fields,
        /// five levels (no "2" colours), the reporting period, 48 usage figures, and four maximum
        /// capacities. The 48 figures are avg and usage for total, copy, printer and fax, each
        /// across black total/colour/monochrome, cyan, magenta and yellow. Every parameter name
        /// matches its column, so the caller must bind all 62 values.
        /// </summary>
        internal override string InsertTonersGateway
        {
            get => @"INSERT INTO ""DeviceToners""
               (""device_id""
               ,""added_time""
               ,""value_updated""
               ,""toner_level_black""
               ,""toner_level_cyan""
               ,""toner_level_yellow""
               ,""toner_level_magenta""
               ,""toner_level_waste""
               ,""period_start_date""
               ,""period_end_date""
               ,""total_black_total_avg""
               ,""total_black_total_usage""
               ,""total_black_color_avg""
               ,""total_black_color_usage""
               ,""total_black_monochrome_avg""
               ,""total_black_monochrome_usage""
               ,""total_cyan_avg""
               ,""total_cyan_usage""
               ,""total_magenta_avg""
               ,""total_magenta_usage""
               ,""total_yellow_avg""
               ,""total_yellow_usage""
               ,""copy_black_total_avg""
               ,""copy_black_total_usage""
               ,""copy_black_color_avg""
               ,""copy_black_color_usage""
               ,""copy_black_monochrome_avg""
               ,""copy_black_monochrome_usage""
               ,""copy_cyan_avg""
               ,""copy_cyan_usage""
               ,""copy_magenta_avg""
               ,""copy_magenta_usage""
               ,""copy_yellow_avg""
               ,""copy_yellow_usage""
               ,""printer_black_total_avg""
               ,""printer_black_total_usage""
               ,""printer_black_color_avg""
               ,""printer_black_color_usage""
               ,""printer_black_monochrome_avg""
               ,""printer_black_monochrome_usage""
               ,""printer_cyan_avg""
               ,""printer_cyan_usage""
               ,""printer_magenta_avg""
               ,""printer_magenta_usage""
               ,""printer_yellow_avg""
               ,""printer_yellow_usage""
               ,""fax_black_total_avg""
               ,""fax_black_total_usage""
               ,""fax_black_color_avg""
               ,""fax_black_color_usage""
               ,""fax_black_monochrome_avg""
               ,""fax_black_monochrome_usage""
               ,""fax_cyan_avg""
               ,""fax_cyan_usage""
               ,""fax_magenta_avg""
               ,""fax_magenta_usage""
               ,""fax_yellow_avg""
               ,""fax_yellow_usage""
               ,""max_capacity_black""
               ,""max_capacity_cyan""
               ,""max_capacity_yellow"" 
               ,""max_capacity_magenta"")
         VALUES
               (@device_id
               ,@added_time
               ,@value_updated
               ,@toner_level_black
               ,@toner_level_cyan
               ,@toner_level_yellow
               ,@toner_level_magenta
               ,@toner_level_waste
               ,@period_start_date
               ,@period_end_date
               ,@total_black_total_avg
               ,@total_black_total_usage
               ,@total_black_color_avg
               ,@total_black_color_usage
               ,@total_black_monochrome_avg
               ,@total_black_monochrome_usage
               ,@total_cyan_avg
               ,@total_cyan_usage
               ,@total_magenta_avg
               ,@total_magenta_usage
               ,@total_yellow_avg
               ,@total_yellow_usage
               ,@copy_black_total_avg
               ,@copy_black_total_usage
               ,@copy_black_color_avg
               ,@copy_black_color_usage
               ,@copy_black_monochrome_avg
               ,@copy_black_monochrome_usage
               ,@copy_cyan_avg
               ,@copy_cyan_usage
               ,@copy_magenta_avg
               ,@copy_magenta_usage
               ,@copy_yellow_avg
               ,@copy_yellow_usage
               ,@printer_black_total_avg
               ,@printer_black_total_usage
               ,@printer_black_color_avg
               ,@printer_black_color_usage
               ,@printer_black_monochrome_avg
               ,@printer_black_monochrome_usage
               ,@printer_cyan_avg
               ,@printer_cyan_usage
               ,@printer_magenta_avg
               ,@printer_magenta_usage
               ,@printer_yellow_avg
               ,@printer_yellow_usage
               ,@fax_black_total_avg
               ,@fax_black_total_usage
               ,@fax_black_color_avg
               ,@fax_black_color_usage
               ,@fax_black_monochrome_avg
               ,@fax_black_monochrome_usage
               ,@fax_cyan_avg
               ,@fax_cyan_usage
               ,@fax_magenta_avg
               ,@fax_magenta_usage
               ,@fax_yellow_avg
               ,@fax_yellow_usage
               ,@max_capacity_black
               ,@max_capacity_cyan
               ,@max_capacity_yellow 
               ,@max_capacity_magenta)";
        }
        internal override string UpdateTonersGateway
        {
            get => @"UPDATE ""DeviceToners""
              SET 
                ""toner_level_black"" = @toner_level_black,
                ""toner_level_cyan"" = @toner_level_cyan,
                ""toner_level_yellow"" = @toner_level_yellow,
                ""toner_level_magenta"" = @toner_level_magenta,
                ""toner_level_waste"" = @toner_level_waste,
                ""period_start_date"" = @period_start_date,
                ""period_end_date"" = @period_end_date,
                ""total_black_total_avg"" = @total_black_total_avg,
                ""total_black_total_usage"" = @total_black_total_usage,
                ""total_black_color_avg"" = @total_black_color_avg,
                ""total_black_color_usage"" = @total_black_color_usage,
                ""total_black_monochrome_avg"" = @total_black_monochrome_avg,
                ""total_black_monochrome_usage"" = @total_black_monochrome_usage,
                ""total_cyan_avg"" = @total_cyan_avg,
                ""total_cyan_usage"" = @total_cyan_usage,
                ""total_magenta_avg"" = @total_magenta_avg,
                ""total_magenta_usage"" = @total_magenta_usage,
                ""total_yellow_avg"" = @total_yellow_avg,
                ""total_yellow_usage"" = @total_yellow_usage,
                ""copy_black_total_avg"" = @copy_black_total_avg,
                ""copy_black_total_usage"" = @copy_black_total_usage,
                ""copy_black_color_avg"" = @copy_black_color_avg,
                ""copy_black_color_usage"" = @copy_black_color_usage,
                ""copy_black_monochrome_avg"" = @copy_black_monochrome_avg,
                ""copy_black_monochrome_usage"" = @copy_black_monochrome_usage,
                ""copy_cyan_avg"" = @copy_cyan_avg,
                ""copy_cyan_usage"" = @copy_cyan_usage,
                ""copy_magenta_avg"" = @copy_magenta_avg,
                ""copy_magenta_usage"" = @copy_magenta_usage,
                ""copy_yellow_avg"" = @copy_yellow_avg,
                ""copy_yellow_usage"" = @copy_yellow_usage,
                ""printer_black_total_avg"" = @printer_black_total_avg,
                ""printer_black_total_usage"" = @printer_black_total_usage,
                ""printer_black_color_avg"" = @printer_black_color_avg,
                ""printer_black_color_usage"" = @printer_black_color_usage,
                ""printer_black_monochrome_avg"" = @printer_black_monochrome_avg,
                ""printer_black_monochrome_usage"" = @printer_black_monochrome_usage,
                ""printer_cyan_avg"" = @printer_cyan_avg,
                ""printer_cyan_usage"" = @printer_cyan_usage,
                ""printer_magenta_avg"" = @printer_magenta_avg,
                ""printer_magenta_usage"" = @printer_magenta_usage,
                ""printer_yellow_avg"" = @printer_yellow_avg,
                ""printer_yellow_usage"" = @printer_yellow_usage,
                ""fax_black_total_avg"" = @fax_black_total_avg,
                ""fax_black_total_usage"" = @fax_black_total_usage,
                ""fax_black_color_avg"" = @fax_black_color_avg,
                ""fax_black_color_usage"" = @fax_black_color_usage,
                ""fax_black_monochrome_avg"" = @fax_black_monochrome_avg,
                ""fax_black_monochrome_usage"" = @fax_black_monochrome_usage,
                ""fax_cyan_avg"" = @fax_cyan_avg,
                ""fax_cyan_usage"" = @fax_cyan_usage,
                ""fax_magenta_avg"" = @fax_magenta_avg,
                ""fax_magenta_usage"" = @fax_magenta_usage,
                ""fax_yellow_avg"" = @fax_yellow_avg,
                ""fax_yellow_usage"" = @fax_yellow_usage,
                ""added_time"" = @added_time,
                ""max_capacity_black"" = @max_capacity_black,
                ""max_capacity_cyan"" = @max_capacity_cyan,
                ""max_capacity_yellow"" = @max_capacity_yellow,
                ""max_capacity_magenta"" = @max_capacity_magenta
              WHERE ""id"" = @id";
        }
        /// <summary>
        /// Builds the gateway view of a device's newest toner snapshot. It combines the levels,
        /// period and usage figures from DeviceToners with the container names from Device and
        /// color_mono from DeviceCapability.
        /// </summary>
        internal override string SelectTonersGateway
        {
            // The inner joins mean a device with no toner rows or no DeviceCapability row returns
            // nothing. TOP (1) with added_time DESC picks the most recent snapshot by timestamp.
            // The max_capacity and value_updated columns are written by the gateway insert but not
            // read back here.
            get => @"SELECT TOP (1) ""t"".""toner_level_black""
                  ,""t"".""toner_level_cyan""
                  ,""t"".""toner_level_magenta""
                  ,""t"".""toner_level_yellow""
                  ,""t"".""toner_level_waste""
                  ,""t"".""period_start_date""
                  ,""t"".""period_end_date""
                  ,""t"".""total_black_total_avg""
                  ,""t"".""total_black_total_usage""
                  ,""t"".""total_black_color_avg""
                  ,""t"".""total_black_color_usage""
                  ,""t"".""total_black_monochrome_avg""
                  ,""t"".""total_black_monochrome_usage""
                  ,""t"".""total_cyan_avg""
                  ,""t"".""total_cyan_usage""
                  ,""t"".""total_magenta_avg""
                  ,""t"".""total_magenta_usage""
                  ,""t"".""total_yellow_avg""
                  ,""t"".""total_yellow_usage""
                  ,""t"".""copy_black_total_avg""
                  ,""t"".""copy_black_total_usage""
                  ,""t"".""copy_black_color_avg""
                  ,""t"".""copy_black_color_usage""
                  ,""t"".""copy_black_monochrome_avg""
                  ,""t"".""copy_black_monochrome_usage""
                  ,""t"".""copy_cyan_avg""
                  ,""t"".""copy_cyan_usage""
                  ,""t"".""copy_magenta_avg""
                  ,""t"".""copy_magenta_usage""
                  ,""t"".""copy_yellow_avg""
                  ,""t"".""copy_yellow_usage""
                  ,""t"".""printer_black_total_avg""
                  ,""t"".""printer_black_total_usage""
                  ,""t"".""printer_black_color_avg""
                  ,""t"".""printer_black_color_usage""
                  ,""t"".""printer_black_monochrome_avg""
                  ,""t"".""printer_black_monochrome_usage""
                  ,""t"".""printer_cyan_avg""
                  ,""t"".""printer_cyan_usage""
                  ,""t"".""printer_magenta_avg""
                  ,""t"".""printer_magenta_usage""
                  ,""t"".""printer_yellow_avg""
                  ,""t"".""printer_yellow_usage""
                  ,""t"".""fax_black_total_avg""
                  ,""t"".""fax_black_total_usage""
                  ,""t"".""fax_black_color_avg""
                  ,""t"".""fax_black_color_usage""
                  ,""t"".""fax_black_monochrome_avg""
                  ,""t"".""fax_black_monochrome_usage""
                  ,""t"".""fax_cyan_avg""
                  ,""t"".""fax_cyan_usage""
                  ,""t"".""fax_magenta_avg""
                  ,""t"".""fax_magenta_usage""
                  ,""t"".""fax_yellow_avg""
                  ,""t"".""fax_yellow_usage""
                  ,""d"".""toner_container_name_black""
                  ,""d"".""toner_container_name_cyan""
                  ,""d"".""toner_container_name_magenta""
                  ,""d"".""toner_container_name_yellow""
                  ,""d"".""toner_container_name_waste""
                  ,""t"".""added_time""
                  ,""dc"".""color_mono""
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceToners"" AS ""t""
                  ON ""d"".""device_id"" = ""t"".""device_id""
              INNER JOIN ""DeviceCapability"" as ""dc""
                  ON ""d"".""device_id"" = ""dc"".""device_id""
              WHERE ""d"".""device_id"" = @device_id
              ORDER BY ""t"".""added_time"" DESC";

        }
        
        /// <summary>
        /// Returns all counter rows for the device. There is no ORDER BY, so the row order is
        /// whatever the server chooses, and callers needing time order must sort themselves.
        /// </summary>
        internal override string SelectCounters
        {
            get => @"SELECT *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id";
        }
        /// <summary>
        /// Picks the counter row with the latest added_time. Because UpdateCounterRefreshTime sets
        /// added_time to the current time, a refreshed older row can become the one returned here.
        /// </summary>
        internal override string SelectLastCounters
        {
            get => @"SELECT TOP (1) *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id
              ORDER BY ""added_time"" DESC";

        }
        internal override string SelectCountersForDay
        {
            get => @"SELECT TOP (1) *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND CAST(""added_time"" AS DATE) = CAST(@for_day AS DATE)
              ORDER BY ""id"" DESC";
        }
        
        /// <summary>
        /// Returns a single scalar: the number of counter rows for the device, which is 0 when it
        /// has none.
        /// </summary>
        internal override string SelectCountersRowCount
        {
            get => @"SELECT COUNT(*)
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Returns a fixed subset of the newest counter row by id: its id, added_time and the
        /// general totals for black-and-white, copier, fax, printer, scanned and colour levels.
        /// Ordering by id rather than added_time means a refreshed timestamp does not change which
        /// row is chosen.
        /// </summary>
        internal override string SelectLastGeneralCounters
        {
            get => @"SELECT TOP (1) ""id""
                  ,""added_time""
                  ,""total_black_white""
                  ,""total_copier""
                  ,""fax_black_and_white""
                  ,""total_printed""
                  ,""total_total""
                  ,""total_scanned""
                  ,""total_full_color""
                  ,""full_color_level1""
                  ,""full_color_level2""
                  ,""full_color_level3""
                  ,""total_single_color""
                  ,""copier_total_scaned""
                  ,""fax_total_scaned""
                  ,""other_total_scaned""
                  ,""copier_black_and_white""
                  ,""printer_black_and_white""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id
              ORDER BY ""id"" DESC";
        }
        /// <summary>
        /// Returns only total_total from the counter row with the latest added_time. It gives an
        /// empty result rather than zero when the device has no counters, so callers must handle
        /// the missing value.
        /// </summary>
        internal override string SelectLastTotalPageCount
        {
            get => @"SELECT TOP (1) ""total_total""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id
              ORDER BY ""added_time"" DESC";
        }
        internal override string UpdateCounterRefreshTime
        {
            get => @"UPDATE ""DeviceCounter""
              SET ""added_time"" = CURRENT_TIMESTAMP
              WHERE ""id"" = @id";
        }

        internal override string SelectHistoryCountersBySpecificPeriod { get => @"SELECT *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND DATEADD(d, DATEDIFF(d, 0, ""added_time""), 0) >= DATEADD(d, DATEDIFF(d, @days_shift, CURRENT_TIMESTAMP), 0)
              ORDER BY ""added_time"" ASC"; }

        internal override string SelectHistoryCounters6Month { get => @"SELECT ""added_time""
                  ,""total_total""
                  ,""copier_full_color""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND DATEADD(d, DATEDIFF(d, 0, ""added_time""), 0) >= DATEADD(d, DATEDIFF(d, @days_shift, CURRENT_TIMESTAMP), 0)"; }
    }
}
