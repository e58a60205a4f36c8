/*
 * Provides SQL text for device records: fixed statements used as they stand, and three builders
 * that turn a caller's list of column names into an UPDATE statement. Each builder drops duplicate
 * names, writes every name as a quoted column assigned from an @ parameter of the same name, trims
 * the last comma and puts the result in place of its template's placeholder. A null or empty list
 * gives an empty string rather than SQL. The brand check lowercases brand_name before comparing it
 * with a fixed name. It comes in a SQL Server and a Firebird form, which differ in the type of the
 * returned 1/0 flag and in how the alias is quoted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    partial class Queries
    {
        //**--Device.cs--**//
        internal static string SelectLocalAgentIds = "SELECT \"device_id\"\r\n" +
                                                    "              FROM \"Device\"\r\n" +
                                                    "              WHERE \"device_id\" IN (@deviceIds) AND \"is_local_device_agent\" = 1";

        /// <summary>
        /// Takes no parameters and returns the ids of the devices whose import_status equals 1.
        /// </summary>
        internal static string SelectImportedDeviceIds =
            "SELECT \"device_id\"\r\n" +
            "              FROM \"Device\"\r\n" +
            "              WHERE \"import_status\" = 1";

        //**-- DeviceTcp.cs --**//

        //DeviceMsSql
        internal static string IsJalrovikDeviceMsSql =
                    "SELECT \r\n" +
                    "                CASE\r\n" +
                    "                  WHEN LOWER(\"brand_name\") = 'jalrovik'\r\n" +
                    "                  THEN CAST(1 AS BIT)\r\n" +
                    "                  ELSE CAST(0 AS BIT)\r\n" +
                    "                END AS is_jalrovik_device\r\n" +
                    "              FROM \"Device\"\r\n" +
                    "              WHERE \"device_id\" = @device_id";

        // DeviceFirebird
        internal static string IsJalrovikDeviceFirebird =
                    "SELECT \r\n" +
                    "                CASE\r\n" +
                    "                  WHEN LOWER(\"brand_name\") = 'jalrovik'\r\n" +
                    "                  THEN CAST(1 AS SMALLINT)\r\n" +
                    "                  ELSE CAST(0 AS SMALLINT)\r\n" +
                    "                END AS \"is_jalrovik_device\"\r\n" +
                    "              FROM \"Device\"\r\n" +
                    "              WHERE \"device_id\" = @device_id";

        /// <summary>
        /// Reads three running page counters for one device from DeviceCounter; a device with no
        /// counter row yields no rows rather than zeros.
        /// </summary>
        public static string SelectDeviceLifeCounters =
                "SELECT \"color_life_count_total\", \"life_count_total\", \"total_total\"\r\n" +
                "              FROM \"DeviceCounter\"\r\n" +
                "              WHERE \"device_id\" = @device_id";

        /// <summary>
        /// Firebird insert of one alert row together with counter values. The column list and the
        /// VALUES list are matched by position, so a column added or moved in one list must be
        /// added or moved at the same place in the other.
        /// </summary>
        public static string InsertDeviceAlertsFirebirdWithCounters =
            "INSERT INTO \"DeviceAlerts\"\r\n" +
                "                  (\"device_id\"\r\n" +
                "                  ,\"is_completed\"\r\n" +
                "                  ,\"severity_level\"\r\n" +
                "                  ,\"training_level\"\r\n" +
                "                  ,\"group\"\r\n" +
                "                  ,\"group_index\"\r\n" +
                "                  ,\"location\"\r\n" +
                "                  ,\"code\"\r\n" +
                "                  ,\"code_decoded\"\r\n" +
                "                  ,\"decoded_parameter\"\r\n" +
                "                  ,\"description\"\r\n" +
                "                  ,\"receive_time\"\r\n" +
                "                  ,\"end_time\"\r\n" +
                "                  ,\"total_pages\"\r\n" +
                "                  ,\"sys_up_time\"\r\n" +
                "                  ,\"total_total\"\r\n" +
                "                  ,\"life_count_total\"\r\n" +
                "                  ,\"color_life_count_total\"\r\n" +
                "                  ,\"sub_summary\")\r\n" +
            "              VALUES\r\n" +
                "                  (@device_id\r\n" +
                "                  ,@is_completed\r\n" +
                "                  ,@severity_level\r\n" +
                "                  ,@training_level\r\n" +
                "                  ,@group\r\n" +
                "                  ,@group_index\r\n" +
                "                  ,@location\r\n" +
                "                  ,@code\r\n" +
                "                  ,@code_decoded\r\n" +
                "                  ,@decoded_parameter\r\n" +
                "                  ,@description\r\n" +
                "                  ,@receive_time\r\n" +
                "                  ,@end_time\r\n" +
                "                  ,@total_pages\r\n" +
                "                  ,@sys_up_time\r\n" +
                "                  ,@total_total\r\n" +
                "                  ,@life_count_total\r\n" +
                "                  ,@color_life_count_total\r\n" +
                "                  ,@sub_summary)";

        //DeviceCounter.cs
        //DeviceCounter_Firebird.cs
        internal const string UpdateCountersAsSpecifiedTemplate =
            "UPDATE \"DeviceCounter\"\r\n" +
              "              SET @col-val-for-DeviceCounter\r\n" +
                  "                  ,\"added_time\" = @added_time\r\n" +
              "              WHERE \"id\" = @id";

        internal static string UpdateCountersAsSpecified(List<string> columns)
        {
            // Without this guard an empty list would leave SET followed directly by the comma of
            // the added_time line.
            if (columns == null || columns.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder query = new StringBuilder(UpdateCountersAsSpecifiedTemplate);
            StringBuilder colValForDeviceCountes = new StringBuilder();
            // Duplicates are removed first so that each column is assigned only once in the SET
            // list.
            columns.Distinct().ToList().ForEach(column =>
            {
                colValForDeviceCountes.Append($"\r\n                    \"{column}\" = @{column},");
            });
            // Every fragment ends with a comma; trimming removes the final one and keeps the
            // commas between assignments.
            query.Replace("@col-val-for-DeviceCounter", colValForDeviceCountes.ToString().TrimEnd(','));

            return query.ToString();
        }

        //DeviceToners.cs
        //DeviceToners_Firebird.cs
        internal const string UpdateTonersTemplate =
            "UPDATE \"DeviceToners\"\r\n" +
            "              SET @col-val-for-DeviceToners\r\n" +
                "                  ,\"added_time\" = @added_time\r\n" +
            "              WHERE \"id\" = @id";

        /// <summary>
        /// Uses the same pattern for DeviceToners: the chosen assignments come first, then
        /// added_time is always set, and the row is picked by its own id rather than by device.
        /// </summary>
        internal static string UpdateTonersAsSpecified(List<string> columns)
        {
            if (columns == null || columns.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder query = new StringBuilder(UpdateTonersTemplate);
            StringBuilder colValForDeviceToners = new StringBuilder();
            columns.Distinct().ToList().ForEach(column =>
            {
                colValForDeviceToners.Append($"\r\n                    \"{column}\" = @{column},");
            });
            query.Replace("@col-val-for-DeviceToners", colValForDeviceToners.ToString().TrimEnd(','));

            return query.ToString();
        }

        //DeviceToner.cs
        //DeviceToner_Firebird.cs
        internal const string UpdateDeviceTonersTableTemplate = "UPDATE \"Device\"\r\n" +
                                                              "              SET @col-val-for-Device\r\n" +
                                                              "              WHERE \"device_id\" = @device_id";

        /// <summary>
        /// Writes the chosen columns onto the Device row itself, keyed by device_id. This template
        /// adds no added_time assignment, so only the listed columns change, and the empty-list
        /// guard is what keeps SET from having nothing after it.
        /// </summary>
        internal static string UpdateDeviceTonersTableAsSpecified(List<string> columns)
        {
            if (columns == null || columns.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder queryDevice = new StringBuilder(UpdateDeviceTonersTableTemplate);
            StringBuilder colValForDevice = new StringBuilder();
            columns.Distinct().ToList().ForEach(column =>
            {
                colValForDevice.Append($"\r\n                    \"{column}\" = @{column},");
            });
            queryDevice.Replace("@col-val-for-Device", colValForDevice.ToString().TrimEnd(','));

            return queryDevice.ToString();
        }

        //Device.cs
        internal static string SelectEnrolledCertificatesExpires(string deviceIdsParams)
        {
            // Returns certificates of the given devices that have a matching SCEP record, joined
            // on thumbprint equal to cert_id for the same device. deviceIdsParams is placed
            // verbatim between the IN parentheses, so it must already be valid list text. Rows are
            // sorted by device and then by certificate number, which keeps each device's
            // certificates together.
            return "\r\n" +
                   "                SELECT cd.\"device_id\", cd.\"expiration_date\", cd.\"certificate_number\"\r\n" +
                   "                FROM \"DeviceCertificates\" cd\r\n" +
                       "                    INNER JOIN \"SCEPCertificatesDevice\" d \r\n" +
                           "                        ON cd.\"thumbprint\" = d.\"cert_id\"\r\n" +
                           "                        AND cd.\"device_id\" = d.\"device_id\"\r\n" +
                   $"                WHERE cd.\"device_id\" in ({deviceIdsParams})\r\n" +
                   "                ORDER BY cd.\"device_id\", cd.\"certificate_number\"";
        }
    }
}
