/*
 * Builds per-device UPDATE statements that add an INSERT when no row exists, using `@@ROWCOUNT`
 * checks and `@name` parameters. BuildDeviceUpdate routes each requested column into one of four
 * statements (base info, device, network interface, capability) and joins them into one batch
 * through the placeholders in DeviceUpdateBlock. BuildFirmwareUpdate and BuildCapabilityUpdate
 * each fill one template three ways, as a SET list, an INSERT column list and an INSERT value
 * list, and they always include `device_id`. The builders run independently and keep no shared
 * state. Every column name a caller passes becomes both a SQL column name and a parameter name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DeviceQueries2
{
    internal class DeviceUpdateSql
    {
        /// <summary>
        /// The placeholders are filled in by BuildDeviceUpdate. The last two become a whole
        /// statement or, for the capability slot, empty text, so the batch always runs both
        /// UPDATEs.
        /// </summary>
        internal const string DeviceUpdateBlock =
            @"UPDATE ""DeviceBaseInfo""
              SET @col-for-DeviceBaseInfo
              WHERE ""device_id"" = @device_id;
              
              UPDATE ""Device""
              SET @col-for-Device
              WHERE ""device_id"" = @device_id;

              @query-for-queryForDevNetInterfaces

              @query-for-queryForDeviceCapability";

        /// <summary>
        /// Updates the interface row keyed by device and IP. When no row matched, it inserts one
        /// using the column and value lists that BuildDeviceUpdate assembled.
        /// </summary>
        internal const string NetworkUpdateTemplate =
            @"UPDATE ""DeviceNetworkInterfaces""
              SET @col-val-for-DevNetworkInterfaces
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;

              IF @@ROWCOUNT = 0
                INSERT INTO ""DeviceNetworkInterfaces""
                    (@col-for-DevNetworkInterfaces)
                VALUES
                    (@val-for-DevNetworkInterfaces);";

        /// <summary>
        /// Creates a bare interface row holding only its two key columns.
        /// </summary>
        internal const string NetworkInsertTemplate =
            @"INSERT INTO ""DeviceNetworkInterfaces""
                    (""device_id"",""ip_address"")
                VALUES
                    (@device_id,@ip_address);";

        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise it always writes
        /// `serial_number`, `model_name`, `status`, `ip_address` and `last_seen` through
        /// parameters, so those must be bound even when they are not listed. `connected_on` is set
        /// to the database's current time.
        /// </summary>
        internal static string BuildDeviceUpdate(List<string> columns)
        {
            if (columns == null || columns.Count == 0) return string.Empty;

            StringBuilder sqlInsert = new StringBuilder(DeviceUpdateBlock);
            StringBuilder colColForDevice = new StringBuilder(
               @"""serial_number"" = @serial_number
                      ,""model_name"" = @model_name");
            StringBuilder colColForDeviceBaseInfo = new StringBuilder(
               @"""status"" = @status
                      ,""ip_address"" = @ip_address
                      ,""connected_on"" = CURRENT_TIMESTAMP
                      ,""last_seen"" = @last_seen");
            StringBuilder colValForDevNetInterface = new StringBuilder(NetworkUpdateTemplate);
            StringBuilder colForDevNetInterface = new StringBuilder();
            StringBuilder colForDevNetInterfaceAlt = new StringBuilder("\"device_id\",\"ip_address\"");
            StringBuilder valForDevNetInterfaceAlt = new StringBuilder("@device_id,@ip_address");

            StringBuilder updateDevCapability = new StringBuilder(CapabilityUpdateTemplate);
            StringBuilder colColForDevCapability = new StringBuilder();

            // Names outside the switch, including the always-written ones, add nothing. For
            // example, ["host_name","support_fax","x"] gives an interface SET of `"host_name" =
            // @host_name`, an insert over `device_id`, `ip_address` and `host_name`, and a
            // capability SET of `"support_fax" = @support_fax`.
            columns.Distinct().ToList().ForEach(col =>
            {
                switch (col)
                {
                    case "base_model_name":
                        colColForDevice.Append($",\"{col}\" = @{col}");                        
                        return;
                    case "subnet_mask":
                    case "print_speed":
                    case "registered_to_dordalix":
                    case "authenticate_mode":
                    case "server_url":
                    case "is_local_device_agent":
                    case "oem_brand_name":
                    case "equipment_id":
                        colColForDeviceBaseInfo.Append($",\"{col}\" = @{col}");
                        return;
                    case "sys_description":
                    case "mac_address":
                    case "sortable_ip":
                    case "sys_location":
                    case "host_name":
                        colForDevNetInterfaceAlt.Append($",\"{col}\"");
                        valForDevNetInterfaceAlt.Append($",@{col}");
                        colForDevNetInterface.Append($"\"{col}\" = @{col},");
                        return;
                    case "support_hdd_ssd":
                    case "support_fax":
                    case "is_pdf_searchable":
                    case "is_wifi_connected":
                    case "is_scan_extension_activated":
                    case "is_optional_hdd_installed":
                    case "is_location_writable":
                    case "is_asset_number_writable":
                    case "support_dual_container":
                        colColForDevCapability.Append($"\"{col}\" = @{col},");
                        return;
                    // Unknown names are dropped silently, so a misspelled column produces no SQL
                    // and raises no error.
                    default:
                        return;
                }
            });

            // The order matters because `@col-for-Device` is a prefix of
            // `@col-for-DeviceBaseInfo`. Replacing it first would turn the base-info token into
            // column text followed by `BaseInfo`. As the code runs, the first UPDATE receives the
            // serial, model and base-model pairs, and the second receives status, IP and the other
            // routed columns.
            sqlInsert.Replace("@col-for-DeviceBaseInfo", colColForDevice.ToString());
            sqlInsert.Replace("@col-for-Device", colColForDeviceBaseInfo.ToString());
            // The interface pairs carry a trailing comma, which is trimmed here. The insert lists
            // start with the two key columns, so they need no trimming.
            if (colForDevNetInterface.Length > 0)
            {
                colValForDevNetInterface.Replace("@col-val-for-DevNetworkInterfaces", colForDevNetInterface.ToString().TrimEnd(','));
                colValForDevNetInterface.Replace("@col-for-DevNetworkInterfaces", colForDevNetInterfaceAlt.ToString());
                colValForDevNetInterface.Replace("@val-for-DevNetworkInterfaces", valForDevNetInterfaceAlt.ToString());
                sqlInsert.Replace("@query-for-queryForDevNetInterfaces", colValForDevNetInterface.ToString());
            }
            else
            {
                // When no interface column was requested, this inserts a key-only row only if none
                // exists, so the device still ends up with an interface row.
                sqlInsert.Replace("@query-for-queryForDevNetInterfaces",
                    "IF NOT EXISTS (SELECT 1 FROM \"DeviceNetworkInterfaces\" WHERE \"device_id\" = @device_id AND \"ip_address\" = @ip_address)\n" + NetworkInsertTemplate);
            }
            // The capability part only updates. No row is inserted when the device has no
            // capability row, and nothing is emitted when no capability column was requested.
            if (colColForDevCapability.Length > 0)
            {
                updateDevCapability.Replace("@col-for-colForDeviceCapability", colColForDevCapability.ToString().TrimEnd(','));
                sqlInsert.Replace("@query-for-queryForDeviceCapability", updateDevCapability.ToString());
            }
            else
            {
                sqlInsert.Replace("@query-for-queryForDeviceCapability", string.Empty);
            }

            return sqlInsert.ToString();
        }

        /// <summary>
        /// Only BuildDeviceUpdate fills this template's placeholder.
        /// </summary>
        internal const string CapabilityUpdateTemplate =
            @"UPDATE ""DeviceCapability""
                  SET @col-for-colForDeviceCapability
                  WHERE ""device_id"" = @device_id;";

        internal const string FirmwareUpdateTemplate =
            @"UPDATE ""DeviceFirmware""
              SET @col-val-for-DeviceFirmware
              WHERE ""device_id"" = @device_id
              
              IF @@ROWCOUNT = 0
                  INSERT INTO ""DeviceFirmware""
                      (@col-for-DeviceFirmware)
                  VALUES
                      (@val-for-DeviceFirmware);";

        /// <summary>
        /// Null is treated as an empty list, and unlike the other builders this one never returns
        /// an empty string. With no columns, the UPDATE sets only `device_id` and the fallback
        /// INSERT writes only `device_id`.
        /// </summary>
        internal static string BuildFirmwareUpdate(List<string> columns)
        {
            if (columns == null) columns = new List<string>();
            StringBuilder update = new StringBuilder(FirmwareUpdateTemplate);
            StringBuilder colCol = new StringBuilder();
            StringBuilder colVal = new StringBuilder();
            StringBuilder colColVal = new StringBuilder();

            var removedDups = columns.Distinct().ToList();
            // Puts `device_id` first in the list when it is missing, so the fallback INSERT always
            // carries the key. It also appears in the SET list.
            if (!removedDups.Contains(@"device_id")) removedDups.Insert(0, "device_id");
            removedDups.ForEach(col =>
            {
                colColVal.Append($"\"{col}\" = @{col},");
                colCol.Append($"\"{col}\",");
                colVal.Append($"@{col},");
            });
            update.Replace("@col-val-for-DeviceFirmware", colColVal.ToString().TrimEnd(','));
            update.Replace("@col-for-DeviceFirmware", colCol.ToString().TrimEnd(','));
            update.Replace("@val-for-DeviceFirmware", colVal.ToString().TrimEnd(','));
            return update.ToString();
        }

        internal const string CapabilityUpdateInsertTemplate =
            @"UPDATE ""DeviceCapability""
              SET @col-val-for-DeviceCapability
              WHERE ""device_id"" = @device_id;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO ""DeviceCapability""
                      (@col-for-DeviceCapability)
                  VALUES
                      (@val-for-DeviceCapability);";

        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise it fills the three
        /// placeholders exactly as BuildFirmwareUpdate does, with `device_id` added to each list.
        /// </summary>
        internal static string BuildCapabilityUpdate(List<string> columns)
        {
            if (columns == null || columns.Count == 0) return string.Empty;

            StringBuilder update = new StringBuilder(CapabilityUpdateInsertTemplate);
            StringBuilder colColVal = new StringBuilder();
            StringBuilder colCol = new StringBuilder();
            StringBuilder colVal = new StringBuilder();

            var removedDups = columns.Distinct().ToList();
            if (!removedDups.Contains(@"device_id")) removedDups.Insert(0, "device_id");
            removedDups.ForEach(col =>
            {
                colColVal.Append($"\"{col}\" = @{col},");
                colCol.Append($"\"{col}\",");
                colVal.Append($"@{col},");
            });

            update.Replace("@col-val-for-DeviceCapability", colColVal.ToString().TrimEnd(','));
            update.Replace("@col-for-DeviceCapability", colCol.ToString().TrimEnd(','));
            update.Replace("@val-for-DeviceCapability", colVal.ToString().TrimEnd(','));
            return update.ToString();
        }

    }
}
