/*
 * Builds the Firebird SQL text that the device data layer runs for alerts and toner readings, with
 * each property returning one fixed statement that takes named parameters such as @device_id. The
 * shared overview FROM clause picks one counter row and one toner row per device by highest id.
 * Its toner averages count a missing colour as 0, so black 80 with the other three NULL gives (80
 * + 0 + 0 + 0) / 4 = 20. Its toner prediction is the smallest of the four colour exchange values.
 * Alerts move from open (is_completed = 0) to closed (is_completed = 1, end_time set), and toner
 * readings are inserted as rows, then found and rewritten by their id.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    internal sealed partial class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Shared FROM clause for the device overview query. It needs DeviceBaseInfo, so a device
        /// with no DeviceBaseInfo row is never returned. The other joins are LEFT joins, so missing
        /// detail rows give NULL columns instead of dropping the device. DeviceTag is joined
        /// directly, so a device with several tag rows comes back once per tag.
        /// </summary>
        internal override string FromTablesQueryPart =>
            @"FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" as ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceCapability"" AS ""dc"" ON ""d"".""device_id"" = ""dc"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp"" ON ""d"".""device_id"" = ""dcp"".""device_id"" AND ""d"".""ip_address"" = ""dcp"".""ip_address""
              LEFT JOIN ""DeviceMemory"" AS ""dm"" ON ""d"".""device_id"" = ""dm"".""device_id""
              LEFT JOIN ""DeviceFirmware"" AS ""df"" ON ""d"".""device_id"" = ""df"".""device_id""
              LEFT JOIN
                  (SELECT *
                   FROM ""DeviceCounter"" AS ""devCnt-All""
                   INNER JOIN
                        (
                          SELECT max(""id"") AS ""devCntMaxId"", ""device_id"" AS ""devCntGrouppedDeviceId""
                          FROM ""DeviceCounter""
                          GROUP BY ""devCntGrouppedDeviceId""
                        ) AS ""devCnt-Max""
                        ON ""devCnt-All"".""id"" = ""devCnt-Max"".""devCntMaxId""
                  ) AS ""dcnt""
                  ON ""d"".""device_id"" = ""dcnt"".""devCntGrouppedDeviceId""
              LEFT JOIN
                  (SELECT ""devToners-All"".*, ""devToners-Max"".*
                     ,((COALESCE(""toner_level_black"", 0) + COALESCE(""toner_level_cyan"", 0) + COALESCE(""toner_level_yellow"", 0) + COALESCE(""toner_level_magenta"", 0)) / 4) AS ""average_toner_level""
                     ,((COALESCE(""toner_level_black2"", 0) + COALESCE(""toner_level_cyan2"", 0) + COALESCE(""toner_level_yellow2"", 0) + COALESCE(""toner_level_magenta2"", 0)) / 4) AS ""average_toner2_level""
                   FROM ""DeviceToners"" AS ""devToners-All""
                   INNER JOIN
                        (
                          SELECT max(""id"") AS ""devTonersMaxId"", ""device_id"" AS ""devTonersGrouppedDeviceId""
                          FROM ""DeviceToners""
                          GROUP BY ""devTonersGrouppedDeviceId""
                        ) AS ""devToners-Max""
                        ON ""devToners-All"".""id"" = ""devToners-Max"".""devTonersMaxId""
                  ) AS ""dt""
                  ON ""d"".""device_id"" = ""dt"".""devTonersGrouppedDeviceId""
              LEFT JOIN ""DeviceTag"" AS ""dtag"" ON ""d"".""device_id"" = ""dtag"".""device_id""
              LEFT JOIN
                (SELECT MIN(""ton_pred"") AS ""toner_prediction"", ""device_id"" FROM 
                          (SELECT ""device_id"", ""toner_exch_perd_black"" AS ""ton_pred"" FROM ""Device"" UNION ALL
                          SELECT ""device_id"", ""toner_exch_perd_cyan"" AS ""ton_pred"" FROM ""Device"" UNION ALL
                          SELECT ""device_id"", ""toner_exch_perd_yellow"" AS ""ton_pred"" FROM ""Device"" UNION ALL
                          SELECT ""device_id"", ""toner_exch_perd_magenta"" AS ""ton_pred"" FROM ""Device"")
                 GROUP BY ""device_id""
                ) AS ""tpr""
                ON ""d"".""device_id"" = ""tpr"".""device_id""
              LEFT JOIN
                (SELECT MIN(""ton2_pred"") AS ""toner2_prediction"", ""device_id"" FROM 
                          (SELECT ""device_id"", ""toner_exch_perd_black2"" AS ""ton2_pred"" FROM ""Device"" UNION ALL
                          SELECT ""device_id"", ""toner_exch_perd_cyan2"" AS ""ton2_pred"" FROM ""Device"" UNION ALL
                          SELECT ""device_id"", ""toner_exch_perd_yellow2"" AS ""ton2_pred"" FROM ""Device"" UNION ALL
                          SELECT ""device_id"", ""toner_exch_perd_magenta2"" AS ""ton2_pred"" FROM ""Device"")
                 GROUP BY ""device_id""
                ) AS ""tpr2"" ON ""d"".""device_id"" = ""tpr2"".""device_id""
              LEFT JOIN
                  (SELECT ""device_id"", COALESCE((
                      SELECT COUNT(*) 
                      FROM ""DeviceCertificates"" dc
                          INNER JOIN ""SCEPCertificatesDevice"" scd
                              ON dc.""thumbprint"" = scd.""cert_id"" AND dc.""device_id"" = scd.""device_id""
                      WHERE dc.""device_id"" = devc.""device_id""
                  ) ,0) AS ""enrolled_certificates_count""
                  FROM ""Device"" devc) devc1
                  ON devc1.""device_id"" = ""d"".""device_id""
              LEFT JOIN
                  (SELECT ""device_id"", COALESCE((
                      SELECT MIN(dc.""expiration_date"")
                      FROM ""DeviceCertificates"" dc
                          INNER JOIN ""SCEPCertificatesDevice"" scd
                              ON dc.""thumbprint"" = scd.""cert_id"" AND dc.""device_id"" = scd.""device_id""
                      WHERE dc.""device_id"" = devc.""device_id""
                  ), '1900-01-01') AS ""enrolled_certificates_min_date""
                  FROM ""Device"" devc) devc2
                  ON devc2.""device_id"" = ""d"".""device_id""
              LEFT JOIN
                  (SELECT 
                      ""dbi_device_id"",
                      ""dsk_license"" AS ""data_security_kit"",
                      ""dgk_license"" AS ""printed_doc_guard_kit"",
                      ""nfk_license"" AS ""net_fax_kit"",
                      ""cak_license"" AS ""card_auth_kit"",
                      ""ug33_license"" AS ""ug33"",
                      ""ug34_license"" AS ""ug34"",
                      ""dskf_license"" AS ""data_security_kit_f"",
                      ""sek_license"" AS ""scan_ext_kit"",
                      ""dsk10_license"" AS ""data_security_kit_10""
                  FROM
                      (SELECT
                          ""device_id"" AS ""dbi_device_id""
                      FROM ""DeviceBaseInfo"") AS ""dbi""
                  LEFT JOIN
                      (SELECT 
                          ""device_id"",
                          ""license_type"" AS ""dsk_license""
                      FROM ""OptionalFunctions"" WHERE ""type"" = 0) AS ""dsk"" ON ""dsk"".""device_id"" = ""dbi_device_id""
                  LEFT JOIN
                      (SELECT 
                          ""device_id"",
                          ""license_type"" AS ""dgk_license""
                      FROM ""OptionalFunctions"" WHERE ""type"" = 1) AS ""dgk"" ON ""dgk"".""device_id"" = ""dbi_device_id""
                  LEFT JOIN
                      (SELECT 
                          ""device_id"",
                          ""license_type"" AS ""nfk_license""
                      FROM ""OptionalFunctions"" WHERE ""type"" = 2) AS ""nfk"" ON ""nfk"".""device_id"" = ""dbi_device_id""
                  LEFT JOIN
                      (SELECT 
                          ""device_id"",
                          ""license_type"" AS ""cak_license""
                      FROM ""OptionalFunctions"" WHERE ""type"" = 3) AS ""cak"" ON ""cak"".""device_id"" = ""dbi_device_id""
                  LEFT JOIN
                      (SELECT 
                          ""device_id"",
                          ""license_type"" AS ""ug33_license""
                      FROM ""OptionalFunctions"" WHERE ""type"" = 4) AS ""ug33"" ON ""ug33"".""device_id"" = ""dbi_device_id""
                  LEFT JOIN
                      (SELECT 
                          ""device_id"",
                          ""license_type"" AS ""ug34_license""
                      FROM ""OptionalFunctions"" WHERE ""type"" = 5) AS ""ug34"" ON ""ug34"".""device_id"" = ""dbi_device_id""
                  LEFT JOIN
                      (SELECT 
                          ""device_id"",
                          ""license_type"" AS ""dskf_license""
                       FROM ""OptionalFunctions"" WHERE ""type"" = 6) AS ""dskf"" ON ""dskf"".""device_id"" = ""dbi_device_id""
                  LEFT JOIN
                      (SELECT 
                          ""device_id"",
                          ""license_type"" AS ""sek_license""
                      FROM ""OptionalFunctions"" WHERE ""type"" = 7) AS ""sek"" ON ""sek"".""device_id"" = ""dbi_device_id""
                  LEFT JOIN
                      (SELECT 
                          ""device_id"",
                          ""license_type"" AS ""dsk10_license""
                      FROM ""OptionalFunctions"" WHERE ""type"" = 8) AS ""dsk10"" ON ""dsk10"".""device_id"" = ""dbi_device_id""
                  GROUP BY
                      ""dbi_device_id"",
                      ""dsk_license"",
                      ""dgk_license"",
                      ""nfk_license"",
                      ""cak_license"",
                      ""ug33_license"",
                      ""ug34_license"",
                      ""dskf_license"",
                      ""sek_license"",
                      ""dsk10_license""
                  ) AS ""optional_functions"" ON ""d"".""device_id"" = ""dbi_device_id""
";

        // DeviceAlerts
        internal override string SelectDeviceAlerts =>
            @"SELECT *
              FROM (
                  SELECT *
                  FROM ""DeviceAlerts""
                  WHERE ""device_id"" = @device_id AND ""is_completed"" = 0
                  
                  UNION ALL
                  
                  SELECT * FROM (
                      SELECT FIRST (@maximum_completed_alerts) *
                      FROM ""DeviceAlerts""
                      WHERE ""device_id"" = @device_id AND ""is_completed"" = 1
                        ORDER BY ""receive_time"" DESC) as alert
                  )
              ORDER BY ""receive_time"" DESC";

        internal override string SetAllCompletedDeviceAlerts =>
            @"UPDATE ""DeviceAlerts""
              SET ""is_completed"" = 1,
                  ""end_time"" = @end_time
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";

        /// <summary>
        /// Closes only open alerts that match every identifying column. Because each test uses "=",
        /// an alert with NULL in any of these columns never matches and stays open. The same alert
        /// can have several open rows, and all of them are closed together with the same end_time.
        /// </summary>
        internal override string SetSpecialCompletedDeviceAlerts =>
            @"UPDATE ""DeviceAlerts""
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

        /// <summary>
        /// The VALUES parameters follow the same order as the column list. Adding a column means
        /// adding it to both lists.
        /// </summary>
        internal override string InsertDeviceAlerts =>
            @"INSERT INTO ""DeviceAlerts""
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

        /// <summary>
        /// Returns open alerts of the device with only the descriptive columns. id, device_id,
        /// is_completed and the decoded fields are not selected, so readers of this result cannot
        /// refer to them.
        /// </summary>
        internal override string SelectAllCurrentDeviceAlerts =>
            @"SELECT ""severity_level""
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

        /// <summary>
        /// Same filter as SelectAllCurrentDeviceAlerts, but returns every column, including id and
        /// is_completed.
        /// </summary>
        internal override string SelectFullAllCurrentDeviceAlerts =>
            @"SELECT *
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";

        // DeviceToners
        internal override string SelectHistoryTonersQuery =>
            @"SELECT *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id";

        internal override string SelectHistoryTonerBySpecificPeriod =>
            @"SELECT *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id AND CAST(DATEADD(day, @days_shift, ""added_time"") AS DATE) >= CAST(CURRENT_TIMESTAMP AS DATE)
            ORDER BY ""added_time"" ASC";

        /// <summary>
        /// The latest row is chosen by highest id, not by added_time. This is the same rule the
        /// overview query uses for "dt".
        /// </summary>
        internal override string SelectLastToners =>
            @"SELECT FIRST (1) *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id
              ORDER BY ""id"" DESC";

        internal override string SelectTonersForDay =>
            @"SELECT FIRST (1) *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id AND CAST(""added_time"" AS DATE) = CAST(@for_day AS DATE)
              ORDER BY ""id"" DESC";

        /// <summary>
        /// Adds one reading as a new row, and every call adds a row even if the same device and
        /// time are already stored. id is not supplied, and neither are value_updated, the period
        /// dates, the per-function usage and average columns or the max capacities, so those
        /// columns take whatever the table gives them on insert. InsertTonersGateway covers those
        /// columns but leaves out the second-set levels that this statement writes. The VALUES
        /// parameters follow the column order, so adding a column means adding it to both lists.
        /// </summary>
        internal override string InsertToners =>
            @"INSERT INTO ""DeviceToners""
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

        internal override string UpdateToners =>
            @"UPDATE ""DeviceToners""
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

        /// <summary>
        /// The column list comes from the caller. The SQL text itself is built by the shared
        /// Queries helper.
        /// </summary>
        internal override string UpdateTonersAsSpecified(List<string> columns) =>
            Queries.UpdateTonersAsSpecified(columns);

        /// <summary>
        /// Gateway insert. It stores a single set of levels plus per-function usage, averages and
        /// capacities. The second-set level columns are not listed, so they are left at their
        /// column default.
        /// </summary>
        internal override string InsertTonersGateway =>
            @"INSERT INTO ""DeviceToners""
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

        internal override string UpdateTonersGateway =>
            @"UPDATE ""DeviceToners""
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
}
