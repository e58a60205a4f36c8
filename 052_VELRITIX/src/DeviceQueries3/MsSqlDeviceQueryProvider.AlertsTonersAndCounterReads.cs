/*
 * Supplies SQL Server statement text for the alert, toner and counter tables. Each override
 * returns a fixed parameterized string, except one that passes a list of field names on to a
 * shared builder. The strings hold only @-named placeholders, and no value is built into them. The
 * caller binds values under exactly those names and runs the command. Open alerts are rows with
 * is_completed = 0, and they are closed by setting it to 1 with an end time. Toner and counter
 * rows are per-device history, and "latest" means the highest id in some queries and the newest
 * added_time in others.
 */
namespace DeviceQueries3
{
    using System.Collections.Generic;
    using DeviceQueries2;
    using OBROVIK.DataAccess.DbController.Abstract;

    internal sealed partial class MsSqlDeviceQueryProvider : QueryProvider2, IMsSqlQueryProviderType
    {
        internal override string CompleteActiveAlertsSql()
        {
            // Column and table names are double-quoted, so SQL Server needs QUOTED_IDENTIFIER on;
            // "group" in particular is a reserved word and cannot appear unquoted.
            return @"UPDATE ""DeviceAlerts""
              SET ""is_completed"" = 1,
                  ""end_time"" = @end_time
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";
        }

        /// <summary>
        /// Closes only the open alerts whose six identifying columns all equal the bound values. If
        /// several open rows share that identity, all of them are closed together.
        /// </summary>
        internal override string CompleteMatchingAlertSql()
        {
            // Plain "=" never matches NULL, so a row holding NULL in any of the six compared
            // columns stays open however the parameters are bound.
            return @"UPDATE ""DeviceAlerts""
              SET ""is_completed"" = 1,
                  ""end_time"" = @end_time
              WHERE ""device_id"" = @device_id
                  AND ""severity_level"" = @severity_level
                  AND ""training_level"" = @training_level
                  AND ""group"" = @group
                  AND ""group_index"" = @group_index
                  AND ""location"" = @location
                  AND ""code"" = @code
                  AND ""is_completed"" = 0";
        }

        /// <summary>
        /// Writes one alert row with all sixteen columns supplied by the caller, including
        /// is_completed and end_time. An alert can therefore be stored already closed, or open with
        /// a NULL end time.
        /// </summary>
        internal override string InsertAlertSql()
        {
            // The parameter list mirrors the column list position for position. Adding a column
            // means adding it in both lists and binding the new parameter.
            return @"INSERT INTO ""DeviceAlerts""
                  (""device_id""
                  ,""is_completed""
                  ,""severity_level""
                  ,""training_level""
                  ,""group""
                  ,""group_index""
                  ,""location""
                  ,""code""
                  ,""code_decoded""
                  ,""decoded_parameter""
                  ,""description""
                  ,""receive_time""
                  ,""end_time""
                  ,""total_pages""
                  ,""sys_up_time""
                  ,""sub_summary"")
              VALUES
                  (@device_id
                  ,@is_completed
                  ,@severity_level
                  ,@training_level
                  ,@group
                  ,@group_index
                  ,@location
                  ,@code
                  ,@code_decoded
                  ,@decoded_parameter
                  ,@description
                  ,@receive_time
                  ,@end_time
                  ,@total_pages
                  ,@sys_up_time
                  ,@sub_summary)";
        }

        /// <summary>
        /// Returns a fixed subset of columns for a device's open alerts. It leaves out device_id,
        /// is_completed, code_decoded and decoded_parameter, even though the insert writes them.
        /// </summary>
        internal override string SelectAlertFieldsSql()
        {
            // The query has no ORDER BY, so the rows arrive in whatever order the server picks.
            return @"SELECT ""severity_level""
                  ,""training_level""
                  ,""group""
                  ,""group_index""
                  ,""location""
                  ,""code""
                  ,""description""
                  ,""receive_time""
                  ,""end_time""
                  ,""total_pages""
                  ,""sys_up_time""
                  ,""sub_summary""
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";
        }

        /// <summary>
        /// Same filter as the subset query above, but it returns every column so the caller can see
        /// ids and decoded fields.
        /// </summary>
        internal override string SelectActiveAlertsSql()
        {
            return @"SELECT *
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";
        }

        /// <summary>
        /// Returns the full toner history of one device, unfiltered and unordered. An unknown
        /// device id yields an empty result, not an error.
        /// </summary>
        internal override string SelectDeviceTonersSql()
        {
            return @"SELECT *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id";
        }

        internal override string SelectTonersByDayShiftSql()
        {
            // DATEADD(d, DATEDIFF(d, 0, x), 0) cuts a datetime down to midnight. An integer
            // @days_shift converts to day 0 plus n days, so DATEDIFF(d, n, now) gives today's day
            // number minus n. For n = 7 the cutoff is midnight seven days ago, so anything from
            // that whole day onward is kept. With n = 0 only today's rows remain.
            return @"SELECT *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id AND DATEADD(d, DATEDIFF(d, 0, ""added_time""), 0) >= DATEADD(d, DATEDIFF(d, @days_shift, CURRENT_TIMESTAMP), 0) 
              ORDER BY ""added_time"" ASC";
        }

        /// <summary>
        /// Picks the newest toner row by id rather than by added_time, so it still returns the last
        /// inserted row after an update has rewritten added_time.
        /// </summary>
        internal override string SelectLatestTonerSql()
        {
            return @"SELECT TOP (1) *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id
              ORDER BY ""id"" DESC";
        }

        /// <summary>
        /// Reads the eight per-colour exchange-period settings from the Device table rather than
        /// from the toner history.
        /// </summary>
        internal override string SelectTonerExchangePeriodSql()
        {
            // Yields one row per matching Device row. It yields none when the device id is absent,
            // and the caller has to treat that as "no settings".
            return @"SELECT 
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

        internal override string SelectTonerForDaySql()
        {
            // Casting both sides to DATE drops the time of day. A @for_day at noon therefore
            // matches rows from midnight to the end of that day.
            return @"SELECT TOP (1) *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id AND CAST(""added_time"" AS DATE) = CAST(@for_day AS DATE)
              ORDER BY ""id"" DESC";
        }

        /// <summary>
        /// Inserts a plain toner-level reading covering the four primary levels, the four
        /// second-set levels and waste. The usage, period and capacity columns are left to their
        /// defaults.
        /// </summary>
        internal override string InsertTonerSql()
        {
            // Every placeholder must be bound, including the second-set levels; a device without
            // them still needs each one bound (for example to DBNull).
            return @"INSERT INTO ""DeviceToners""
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

        /// <summary>
        /// Overwrites the levels and the timestamp of one existing toner row, chosen by its primary
        /// key. device_id is not touched, so the row stays with its device.
        /// </summary>
        internal override string UpdateTonerSql()
        {
            // Because added_time is rewritten here, queries that order by added_time may rank this
            // row differently from queries that order by id.
            return @"UPDATE ""DeviceToners""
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
        /// Passes the caller's list of field names unchanged to DeviceSql.BuildTonerUpdate and
        /// returns that result as the statement text.
        /// </summary>
        internal override string BuildSqlFromParts(List<string> fields)
        {
            return DeviceSql.BuildTonerUpdate(fields);
        }

        /// <summary>
        /// Inserts a toner row that carries usage statistics. Besides the primary and waste levels,
        /// it stores value_updated, a reporting period and per-channel averages and usages. It does
        /// not write the second-set levels that the plain insert writes.
        /// </summary>
        internal override string InsertTonerUsageSql()
        {
            // The four channels (total, copy, printer, fax) each have six avg/usage pairs: black
            // total, black colour, black monochrome, cyan, magenta and yellow. That gives 48
            // statistic columns, followed by four max-capacity columns. The parameter list repeats
            // that order.
            return @"INSERT INTO ""DeviceToners""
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

        /// <summary>
        /// Rewrites a usage row selected by id with the same set of columns the usage insert
        /// writes, except device_id and value_updated. Those two keep the values they were inserted
        /// with.
        /// </summary>
        internal override string UpdateTonerUsageSql()
        {
            // Every statistic is replaced, not added to. The caller must bind the full new set, or
            // the old values are lost to NULL or whatever is bound.
            return @"UPDATE ""DeviceToners""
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
        /// Builds the latest toner picture of a device. It combines the newest toner row by
        /// added_time with the device's container names and the colour/mono flag from
        /// DeviceCapability.
        /// </summary>
        internal override string GetLatestTonerLevelsQuery()
        {
            // Both joins are INNER, so a device missing either a DeviceCapability row or any toner
            // row returns no result at all. Several capability rows would repeat toner rows, but
            // TOP (1) still returns one.
            return @"SELECT TOP (1) ""t"".""toner_level_black""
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
        /// Returns the whole counter history of one device in no stated order.
        /// </summary>
        internal override string GetDeviceCounterRecordsQuery()
        {
            return @"SELECT *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Picks the counter row with the newest added_time. Since the timestamp refresh below can
        /// move a row's time forward, this is not always the row with the highest id.
        /// </summary>
        internal override string GetLatestDeviceCounterQuery()
        {
            return @"SELECT TOP (1) *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id
              ORDER BY ""added_time"" DESC";
        }

        /// <summary>
        /// Same-day lookup as for toners. It compares calendar dates only and takes the highest id
        /// among that day's counter rows.
        /// </summary>
        internal override string GetDeviceCounterForDayQuery()
        {
            return @"SELECT TOP (1) *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND CAST(""added_time"" AS DATE) = CAST(@for_day AS DATE)
              ORDER BY ""id"" DESC";
        }

        /// <summary>
        /// COUNT(*) always returns exactly one row, holding 0 when the device has no counter rows.
        /// Callers can read the scalar without checking for an empty result.
        /// </summary>
        internal override string CountDeviceCounterRecordsQuery()
        {
            return @"SELECT COUNT(*)
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Returns the summary counter columns of the most recently inserted row, ordered by id.
        /// The id is included so the caller can target that row afterwards, for example with the
        /// timestamp refresh.
        /// </summary>
        internal override string GetLatestCounterSummaryQuery()
        {
            // The column names are used exactly as they exist in the table, so the reader must map
            // them under these spellings.
            return @"SELECT TOP (1) ""id""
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
        /// Reads only total_total from the counter row with the newest added_time. When the device
        /// has no rows the result is empty, and a scalar read gets no value rather than zero.
        /// </summary>
        internal override string GetLatestTotalTotalQuery()
        {
            return @"SELECT TOP (1) ""total_total""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id
              ORDER BY ""added_time"" DESC";
        }

        /// <summary>
        /// Moves one counter row's added_time to the database server's current time without
        /// changing its counts.
        /// </summary>
        internal override string RefreshDeviceCounterTimestampQuery()
        {
            // CURRENT_TIMESTAMP takes the server clock, unlike the inserts, which take @added_time
            // from the caller. The refreshed row can then rank newest in every added_time-ordered
            // query.
            return @"UPDATE ""DeviceCounter""
              SET ""added_time"" = CURRENT_TIMESTAMP
              WHERE ""id"" = @id";
        }

        internal override string GetDeviceCountersByDaysShiftQuery()
        {
            // For example, @days_shift = 30 keeps rows from midnight thirty days ago up to now. A
            // negative value moves the cutoff into the future and leaves nothing.
            return @"SELECT *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND DATEADD(d, DATEDIFF(d, 0, ""added_time""), 0) >= DATEADD(d, DATEDIFF(d, @days_shift, CURRENT_TIMESTAMP), 0)
              ORDER BY ""added_time"" ASC";
        }

        /// <summary>
        /// Returns just the timestamp, total_total and copier_full_color over the same day-shift
        /// window, for trend plotting.
        /// </summary>
        internal override string GetDeviceCounterTrendQuery()
        {
            // Unlike the day-shift query above, this one has no ORDER BY, so the caller must sort
            // by added_time if it needs time order.
            return @"SELECT ""added_time""
                  ,""total_total""
                  ,""copier_full_color""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND DATEADD(d, DATEDIFF(d, 0, ""added_time""), 0) >= DATEADD(d, DATEDIFF(d, @days_shift, CURRENT_TIMESTAMP), 0)";
        }
    }
}
