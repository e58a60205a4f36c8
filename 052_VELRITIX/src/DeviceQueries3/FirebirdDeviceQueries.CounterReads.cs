/*
 * Builds the Firebird SQL text that the program uses to read and store a device's toner levels and
 * page counters, and to read the toner container names and colour capability shown alongside them.
 * Each method here overrides a QueryProvider2 member and returns a fixed string, keeping no state
 * between calls. The caller binds the named parameters such as @device_id, @id, @for_day,
 * @days_shift and the insert columns, then runs the text against the database. Identifiers are
 * wrapped in double quotes, which makes Firebird match them with exact case, so each quoted name
 * must match the case used when the table or column was created. The "latest" reads pick one row
 * with FIRST (1) after a descending ORDER BY.
 */
using DeviceQueries2;
using OBROVIK.DataAccess.DbController.Abstract;

namespace DeviceQueries3;

/// <summary>
/// Query provider for Firebird in VELRITIX application
/// </summary>
internal sealed partial class FirebirdDeviceQueries : QueryProvider2, IFirebirdQueryProviderType
{
    #region Internal methods

    /// <summary>
    /// Returns one row joining a device's newest toner record with the device's container names and
    /// its colour or mono flag, so a caller gets levels, usage figures and labels in a single read.
    /// </summary>
    internal override string GetLatestTonerLevelsQuery()
    {
        // Both joins are INNER, so a device with no DeviceToners row or no DeviceCapability row
        // yields no row at all rather than nulls. FIRST (1) keeps only the row with the greatest
        // toner added_time. If several capability rows existed, the join would repeat each toner
        // row once per capability row before FIRST (1) picks one of them. In a verbatim string a
        // doubled quote emits one double quote, so ""t"" reaches Firebird as "t".
        return @"SELECT FIRST (1) ""t"".""toner_level_black""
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
    /// Returns every counter row for one device, with every column.
    /// </summary>
    internal override string GetDeviceCounterRecordsQuery()
    {
        // There is no ORDER BY, so the order of the rows is left to the database, and a caller
        // that needs them in time order must sort them itself. A device with no counters gives an
        // empty result.
        return @"SELECT *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Returns the complete counter row that has the newest added_time for one device.
    /// </summary>
    internal override string GetLatestDeviceCounterQuery()
    {
        // If two rows share the same newest added_time, either of them may come back. A
        // RefreshDeviceCounterTimestampQuery run on an older row can make that row the newest one
        // here.
        return @"SELECT FIRST (1) *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id
              ORDER BY ""added_time"" DESC";
    }

    /// <summary>
    /// Returns how many counter rows a device has.
    /// </summary>
    internal override string CountDeviceCounterRecordsQuery()
    {
        // COUNT(*) always returns exactly one row, which holds 0 when the device has no counters,
        // so the caller can read a scalar without checking for an empty result.
        return @"SELECT COUNT(*)
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Returns the summary totals from one counter row of a device. It does not return the
    /// per-paper-size columns.
    /// </summary>
    internal override string GetLatestCounterSummaryQuery()
    {
        // Unlike GetLatestDeviceCounterQuery, this query orders by "id" and not by added_time. It
        // therefore picks the row with the highest id, and a row whose time was refreshed later
        // does not move ahead of a row with a higher id. The column spelled "copier_total_scaned"
        // must stay in that exact spelling to match the table.
        return @"SELECT FIRST (1) ""id""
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
    /// Returns only the total_total value from the counter row with the newest added_time, for
    /// callers that need just that one number.
    /// </summary>
    internal override string GetLatestTotalTotalQuery()
    {
        // If the device has no counter rows, the result is empty rather than a single null, so the
        // caller must handle getting no row back.
        return @"SELECT FIRST (1) ""total_total""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id
              ORDER BY ""added_time"" DESC";
    }

    internal override string GetDeviceCounterForDayQuery()
    {
         // Casting both sides to DATE drops the time of day, so a row added late in the day and
         // one added early that day both match a @for_day value that has any time on that day.
         // When several rows share that day, the row with the highest id wins.
         return @"SELECT FIRST (1) *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND CAST(""added_time"" AS DATE) = CAST(@for_day AS DATE)
              ORDER BY ""id"" DESC";
    }

    /// <summary>
    /// Moves one counter row's added_time to the moment of the update, found by its primary id,
    /// without changing its counter values.
    /// </summary>
    internal override string RefreshDeviceCounterTimestampQuery()
    {
                // CURRENT_TIMESTAMP is taken from the database server's clock, not the caller's
                // clock. Queries that order by added_time will then rank this row as newest, while
                // the id-ordered queries are unaffected. An id that matches no row updates nothing
                // and raises no error.
                return @"UPDATE ""DeviceCounter""
              SET ""added_time"" = CURRENT_TIMESTAMP
              WHERE ""id"" = @id";
    }

    /// <summary>
    /// Returns the full counter rows of a device within a window of days that ends today, oldest
    /// first.
    /// </summary>
    internal override string GetDeviceCountersByDaysShiftQuery()
    {
        // A row is kept when its added_time moved forward by @days_shift days falls on today or
        // later. For example, with @days_shift = 7, a row from seven days ago lands on today and
        // is kept, but a row from eight days ago lands on yesterday and is dropped. So 7 covers
        // today plus the previous seven calendar days, and 0 keeps only today's rows. Both sides
        // are compared as dates, so the time of day never matters.
        return @"SELECT *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND CAST(DATEADD(day, @days_shift, ""added_time"") AS DATE) >= CAST(CURRENT_TIMESTAMP AS DATE)
              ORDER BY ""added_time"" ASC";
    }

    /// <summary>
    /// Returns just the time, the grand total and the copier full colour count for the same day
    /// window as GetDeviceCountersByDaysShiftQuery, to keep the data small for plotting a trend.
    /// </summary>
    internal override string GetDeviceCounterTrendQuery()
    {
        // The window rule matches GetDeviceCountersByDaysShiftQuery, but this query has no ORDER
        // BY. The database may return the rows in any order, so a caller drawing a time series has
        // to sort them by added_time.
        return @"SELECT ""added_time"", ""total_total"", ""copier_full_color""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND CAST(DATEADD(day, @days_shift, ""added_time"") AS DATE) >= CAST(CURRENT_TIMESTAMP AS DATE)";
    }

    /// <summary>
    /// Returns the INSERT that stores one full counter reading: totals per function, per paper size
    /// and colour band, per duplex and layout mode, and scan counts.
    /// </summary>
    internal override string InsertDeviceCounterQuery()
    {
        // The column list and the VALUES list are parallel, and each parameter has the same name
        // as its column, so adding, removing or reordering a column means changing both lists at
        // the same place. A mismatch in count makes the statement fail, and a mismatch in order
        // silently stores values in the wrong columns. added_time comes from the caller's
        // @added_time parameter, not the server clock used by RefreshDeviceCounterTimestampQuery.
        // No id column is listed, so the row's id must be set by the database.
        string query = @"INSERT INTO ""DeviceCounter""
                  (""device_id""
                  ,""added_time""
                  ,""copier_black_and_white""
                  ,""copier_full_color""
                  ,""copier_full_color_low""
                  ,""copier_full_color_middle""
                  ,""copier_full_color_high""
                  ,""copier_single_color""
                  ,""printer_black_and_white""
                  ,""printer_full_color""
                  ,""printer_full_color_low""
                  ,""printer_full_color_middle""
                  ,""printer_full_color_high""
                  ,""fax_black_and_white""
                  ,""total_total""
                  ,""a3_black_and_white""
                  ,""a3_full_color""
                  ,""a3_full_color_low""
                  ,""a3_full_color_middle""
                  ,""a3_full_color_high""
                  ,""a3_single_color""
                  ,""b4_black_and_white""
                  ,""b4_full_color""
                  ,""b4_full_color_low""
                  ,""b4_full_color_middle""
                  ,""b4_full_color_high""
                  ,""b4_single_color""
                  ,""a4_black_and_white""
                  ,""a4_full_color""
                  ,""a4_full_color_low""
                  ,""a4_full_color_middle""
                  ,""a4_full_color_high""
                  ,""a4_single_color""
                  ,""b5_black_and_white""
                  ,""b5_full_color""
                  ,""b5_full_color_low""
                  ,""b5_full_color_middle""
                  ,""b5_full_color_high""
                  ,""b5_single_color""
                  ,""a5_black_and_white""
                  ,""a5_full_color""
                  ,""a5_full_color_low""
                  ,""a5_full_color_middle""
                  ,""a5_full_color_high""
                  ,""a5_single_color""
                  ,""folio_black_and_white""
                  ,""folio_full_color""
                  ,""folio_full_color_low""
                  ,""folio_full_color_middle""
                  ,""folio_full_color_high""
                  ,""folio_single_color""
                  ,""ledger_black_and_white""
                  ,""ledger_full_color""
                  ,""ledger_full_color_low""
                  ,""ledger_full_color_middle""
                  ,""ledger_full_color_high""
                  ,""ledger_single_color""
                  ,""legal_black_and_white""
                  ,""legal_full_color""
                  ,""legal_full_color_low""
                  ,""legal_full_color_middle""
                  ,""legal_full_color_high""
                  ,""legal_single_color""
                  ,""letter_black_and_white""
                  ,""letter_full_color""
                  ,""letter_full_color_low""
                  ,""letter_full_color_middle""
                  ,""letter_full_color_high""
                  ,""letter_single_color""
                  ,""statement_black_and_white""
                  ,""statement_full_color""
                  ,""statement_full_color_low""
                  ,""statement_full_color_middle""
                  ,""statement_full_color_high""
                  ,""statement_single_color""
                  ,""banner1_black_and_white""
                  ,""banner1_full_color""
                  ,""banner1_full_color_low""
                  ,""banner1_full_color_middle""
                  ,""banner1_full_color_high""
                  ,""banner1_single_color""
                  ,""banner2_black_and_white""
                  ,""banner2_full_color""
                  ,""banner2_full_color_low""
                  ,""banner2_full_color_middle""
                  ,""banner2_full_color_high""
                  ,""banner2_single_color""
                  ,""other1_black_and_white""
                  ,""other1_full_color""
                  ,""other1_full_color_low""
                  ,""other1_full_color_middle""
                  ,""other1_full_color_high""
                  ,""other1_single_color""
                  ,""other2_black_and_white""
                  ,""other2_full_color""
                  ,""other2_full_color_low""
                  ,""other2_full_color_middle""
                  ,""other2_full_color_high""
                  ,""other2_single_color""
                  ,""simplex_total""
                  ,""duplex_total""
                  ,""duplex_one_side""
                  ,""duplex_two_side""
                  ,""oneinone_total""
                  ,""twoinone_total""
                  ,""fourinone_total""
                  ,""copier_total_scaned""
                  ,""fax_total_scaned""
                  ,""other_total_scaned""
                  ,""total_copier""
                  ,""total_black_white""
                  ,""total_full_color""
                  ,""full_color_level1""
                  ,""full_color_level2""
                  ,""full_color_level3""
                  ,""total_single_color""
                  ,""total_printed""
                  ,""total_scanned""
                  ,""a3_total""
                  ,""b4_total""
                  ,""a4_total""
                  ,""b5_total""
                  ,""a5_total""
                  ,""folio_total""
                  ,""ledger_total""
                  ,""legal_total""
                  ,""letter_total""
                  ,""statement_total""
                  ,""banner1_total""
                  ,""banner2_total""
                  ,""other1_total""
                  ,""other2_total"")
              VALUES
                  (@device_id
                  ,@added_time
                  ,@copier_black_and_white
                  ,@copier_full_color
                  ,@copier_full_color_low
                  ,@copier_full_color_middle
                  ,@copier_full_color_high
                  ,@copier_single_color
                  ,@printer_black_and_white
                  ,@printer_full_color
                  ,@printer_full_color_low
                  ,@printer_full_color_middle
                  ,@printer_full_color_high
                  ,@fax_black_and_white
                  ,@total_total
                  ,@a3_black_and_white
                  ,@a3_full_color
                  ,@a3_full_color_low
                  ,@a3_full_color_middle
                  ,@a3_full_color_high
                  ,@a3_single_color
                  ,@b4_black_and_white
                  ,@b4_full_color
                  ,@b4_full_color_low
                  ,@b4_full_color_middle
                  ,@b4_full_color_high
                  ,@b4_single_color
                  ,@a4_black_and_white
                  ,@a4_full_color
                  ,@a4_full_color_low
                  ,@a4_full_color_middle
                  ,@a4_full_color_high
                  ,@a4_single_color
                  ,@b5_black_and_white
                  ,@b5_full_color
                  ,@b5_full_color_low
                  ,@b5_full_color_middle
                  ,@b5_full_color_high
                  ,@b5_single_color
                  ,@a5_black_and_white
                  ,@a5_full_color
                  ,@a5_full_color_low
                  ,@a5_full_color_middle
                  ,@a5_full_color_high
                  ,@a5_single_color
                  ,@folio_black_and_white
                  ,@folio_full_color
                  ,@folio_full_color_low
                  ,@folio_full_color_middle
                  ,@folio_full_color_high
                  ,@folio_single_color
                  ,@ledger_black_and_white
                  ,@ledger_full_color
                  ,@ledger_full_color_low
                  ,@ledger_full_color_middle
                  ,@ledger_full_color_high
                  ,@ledger_single_color
                  ,@legal_black_and_white
                  ,@legal_full_color
                  ,@legal_full_color_low
                  ,@legal_full_color_middle
                  ,@legal_full_color_high
                  ,@legal_single_color
                  ,@letter_black_and_white
                  ,@letter_full_color
                  ,@letter_full_color_low
                  ,@letter_full_color_middle
                  ,@letter_full_color_high
                  ,@letter_single_color
                  ,@statement_black_and_white
                  ,@statement_full_color
                  ,@statement_full_color_low
                  ,@statement_full_color_middle
                  ,@statement_full_color_high
                  ,@statement_single_color
                  ,@banner1_black_and_white
                  ,@banner1_full_color
                  ,@banner1_full_color_low
                  ,@banner1_full_color_middle
                  ,@banner1_full_color_high
                  ,@banner1_single_color
                  ,@banner2_black_and_white
                  ,@banner2_full_color
                  ,@banner2_full_color_low
                  ,@banner2_full_color_middle
                  ,@banner2_full_color_high
                  ,@banner2_single_color
                  ,@other1_black_and_white
                  ,@other1_full_color
                  ,@other1_full_color_low
                  ,@other1_full_color_middle
                  ,@other1_full_color_high
                  ,@other1_single_color
                  ,@other2_black_and_white
                  ,@other2_full_color
                  ,@other2_full_color_low
                  ,@other2_full_color_middle
                  ,@other2_full_color_high
                  ,@other2_single_color
                  ,@simplex_total
                  ,@duplex_total
                  ,@duplex_one_side
                  ,@duplex_two_side
                  ,@oneinone_total
                  ,@twoinone_total
                  ,@fourinone_total
                  ,@copier_total_scaned
                  ,@fax_total_scaned
                  ,@other_total_scaned
                  ,@total_copier
                  ,@total_black_white
                  ,@total_full_color
                  ,@full_color_level1
                  ,@full_color_level2
                  ,@full_color_level3
                  ,@total_single_color
                  ,@total_printed
                  ,@total_scanned
                  ,@a3_total
                  ,@b4_total
                  ,@a4_total
                  ,@b5_total
                  ,@a5_total
                  ,@folio_total
                  ,@ledger_total
                  ,@legal_total
                  ,@letter_total
                  ,@statement_total
                  ,@banner1_total
                  ,@banner2_total
                  ,@other1_total
                  ,@other2_total)";

        // Trim removes whitespace only at the two ends of the string. The line breaks and
        // indentation inside the statement stay, and Firebird reads them as ordinary spacing
        // between tokens.
        return query.Trim();
    }

    #endregion
}
