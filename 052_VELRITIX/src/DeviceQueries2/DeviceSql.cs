/*
 * Holds SQL text for device lookups, counter and toner updates, certificate listing, device
 * deletion and alert inserts, as fixed constants or strings built on request. Three builders
 * (counter, toner, device) start from an UPDATE template with a placeholder token in its SET
 * clause and swap in one `"col" = @col` pair per distinct requested column. Each pair binds to a
 * parameter named like its column, so the caller must supply a parameter for every column it
 * names, plus `@id` or `@device_id` and, for counters and toners, `@added_time`.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace DeviceQueries2;

internal partial class DeviceSql
{

    /// <summary>
    /// Returns a single row holding 1 when the Device table has any row at all, and no row when it
    /// is empty; it applies no filter on device.
    /// </summary>
    internal const string DeviceExistsQuery =
                @"SELECT TOP 1 1 
              FROM ""Device""";
    /// <summary>
    /// The LEFT JOIN keeps devices that have no interface row matching their current ip_address;
    /// such rows come back with null ip_address and sys_description. The brand test lowercases the
    /// stored value, so any casing of the brand matches.
    /// </summary>
    internal const string JalrovikDeviceInfoQuery =
              @"SELECT ""DeviceBaseInfo"".""device_id""
                    ,""DeviceBaseInfo"".""model_name""
                    ,""DeviceBaseInfo"".""base_model_name""
                    ,""DeviceBaseInfo"".""serial_number""
                    ,""dni"".""ip_address""
                    ,""dni"".""sys_description""
                    ,""is_local_device_agent""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ""d"" ON ""DeviceBaseInfo"".""device_id"" = ""d"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address""
              WHERE lower(""brand_name"") = 'jalrovik' AND ""status"" != 12;";

    internal const string UpdateTonerLevels =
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

    internal const string CounterUpdateTemplate =
        @"UPDATE ""DeviceCounter""
              SET @col-val-for-DeviceCounter
                  ,""added_time"" = @added_time
              WHERE ""id"" = @id";
    internal const string TonerUpdateTemplate =
        @"UPDATE ""DeviceToners""
              SET @col-val-for-DeviceToners
                  ,""added_time"" = @added_time
              WHERE ""id"" = @id";

    internal const string DeviceUpdateTemplate =
        @"UPDATE ""Device""
              SET @col-val-for-Device
              WHERE ""device_id"" = @device_id";


    /// <summary>
    /// The argument is placed as raw text inside `IN (...)`, so it must already be a
    /// comma-separated list in SQL form. Rows are ordered by device and then by certificate number,
    /// so each device's certificates come out together.
    /// </summary>
    internal static string BuildCertificatesQuery(string deviceIds)
    {
        return $@"
                SELECT cd.""device_id"", cd.""expiration_date"", cd.""certificate_number""
                FROM ""DeviceCertificates"" cd
                    INNER JOIN ""SCEPCertificatesDevice"" d 
                        ON cd.""thumbprint"" = d.""cert_id""
                        AND cd.""device_id"" = d.""device_id""
                WHERE cd.""device_id"" in ({deviceIds})
                ORDER BY cd.""device_id"", cd.""certificate_number""";
    }

    internal static string BuildCounterUpdate(List<string> columns)
    {
        if (columns == null || columns.Count == 0) return string.Empty;

        StringBuilder sb = new StringBuilder(CounterUpdateTemplate);
        StringBuilder builder = new StringBuilder();

        columns.Distinct().ToList().ForEach(col =>
        {
            builder.Append($"\r\n                    \"{col}\" = @{col},");
        });


        sb.Replace("@col-val-for-DeviceCounter", builder.ToString().TrimEnd(','));
        return sb.ToString();
    }

    /// <summary>
    /// Builds the same way as BuildCounterUpdate, with the same empty-input rule, but targets
    /// DeviceToners.
    /// </summary>
    internal static string BuildTonerUpdate(List<string> columns)
    {
        if (columns == null || columns.Count == 0) return string.Empty;

        StringBuilder sb = new StringBuilder(TonerUpdateTemplate);
        StringBuilder builder = new StringBuilder();

        columns.Distinct().ToList().ForEach(col =>
        {
            builder.Append($"\r\n                    \"{col}\" = @{col},");
        });

        sb.Replace("@col-val-for-DeviceToners", builder.ToString().TrimEnd(','));
        return sb.ToString();
    }

    internal static string BuildDeviceUpdate(List<string> columns)
    {
        if (columns == null || columns.Count == 0) return string.Empty;

        StringBuilder sb = new StringBuilder(DeviceUpdateTemplate);
        StringBuilder builder = new StringBuilder();

        columns.Distinct().ToList().ForEach(col =>
        {
            builder.Append($"\r\n                    \"{col}\" = @{col},");
        });

        sb.Replace("@col-val-for-Device", builder.ToString().TrimEnd(','));
        return sb.ToString();
    }

    /// <summary>
    /// Archives before deleting. The INSERT reads the Device rows through a join, so running the
    /// DELETE first would leave nothing to copy. Only devices with an interface row on their
    /// current ip_address are archived, but every listed device is deleted.
    /// </summary>
    internal const string DeleteDevicesBlock =
        @"EXECUTE BLOCK (@deviceIds)
              AS
              BEGIN
                INSERT INTO ""DeviceDeletedInfo"" (""device_id"", ""ip_address"", ""host_name"", ""sys_description"", ""sortable_ip"")
                SELECT ""d"".""device_id"", ""d"".""ip_address"", ""dni"".""host_name"", ""dni"".""sys_description"", ""dni"".""sortable_ip""  
                FROM ""DeviceNetworkInterfaces"" ""dni""
                   INNER JOIN ""Device"" ""d"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address"" 
                WHERE ""dni"".""device_id"" IN (:deviceIds);

                DELETE FROM ""Device""
                WHERE ""device_id"" IN (:deviceIds);                                                                                                                                                                                
              END";

    /// <summary>
    /// Narrows the given ids to those flagged as local device agents, that is, where
    /// `is_local_device_agent` equals 1.
    /// </summary>
    internal static string LocalAgentDeviceIdsQuery =
        @"SELECT ""device_id""
              FROM ""Device""
              WHERE ""device_id"" IN (@deviceIds) AND ""is_local_device_agent"" = 1";
    /// <summary>
    /// Lists every device whose `import_status` equals 1, with no other filter.
    /// </summary>
    internal static string ImportedDeviceIdsQuery =
        @"SELECT ""device_id""
              FROM ""Device""
              WHERE ""import_status"" = 1";

    /// <summary>
    /// Yields one BIT per device, 1 for the brand in any casing and 0 otherwise. An unknown
    /// device_id returns no row rather than 0.
    /// </summary>
    internal static string IsJalrovikDeviceBitQuery =
        @"SELECT 
                CASE
                  WHEN LOWER(""brand_name"") = 'jalrovik'
                  THEN CAST(1 AS BIT)
                  ELSE CAST(0 AS BIT)
                END AS is_jalrovik_device
              FROM ""Device""
              WHERE ""device_id"" = @device_id";
    /// <summary>
    /// Performs the same check as the BIT query but yields a SMALLINT under a quoted alias.
    /// </summary>
    internal static string IsJalrovikDeviceQuery =
        @"SELECT 
                CASE
                  WHEN LOWER(""brand_name"") = 'jalrovik'
                  THEN CAST(1 AS SMALLINT)
                  ELSE CAST(0 AS SMALLINT)
                END AS ""is_jalrovik_device""
              FROM ""Device""
              WHERE ""device_id"" = @device_id";
    /// <summary>
    /// Reads the three counter totals for a single device, which are the same three columns that
    /// InsertAlertQuery records.
    /// </summary>
    public static string CounterTotalsQuery = @"SELECT ""color_life_count_total"", ""life_count_total"", ""total_total""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id";

    /// <summary>
    /// Every one of the 19 columns binds to a parameter of the same name. `"group"` must stay
    /// quoted because GROUP is a reserved SQL word.
    /// </summary>
    public static string InsertAlertQuery =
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
                  ,""total_total""
                  ,""life_count_total""
                  ,""color_life_count_total""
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
                  ,@total_total
                  ,@life_count_total
                  ,@color_life_count_total
                  ,@sub_summary)";
}
