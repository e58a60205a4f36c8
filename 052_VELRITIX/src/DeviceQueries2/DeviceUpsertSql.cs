/*
 * Builds insert-or-update SQL in Firebird form, using EXECUTE BLOCK with typed inputs and `UPDATE
 * OR INSERT ... MATCHING`. Inside a block body, values are read as `:name` inputs, and each input
 * is bound from an `@name` parameter in the block header. BuildDeviceUpsert sorts requested
 * columns into base-info, device, network-interface and capability parts of DeviceUpsertBlock,
 * much as the plain update builder does. BuildFirmwareUpsert and BuildCapabilityUpsert each fill a
 * single template and always include `device_id`. The builders share no state.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace DeviceQueries2
{
    internal class DeviceUpsertSql
    {           
        /// <summary>
        /// The header declares a fixed set of typed inputs, each taken from a parameter of the same
        /// name. Every one of those parameters must be bound whatever columns were requested,
        /// because the header is never trimmed. The interface upsert keys on device and IP.
        /// </summary>
        internal const string DeviceUpsertBlock = 
            @"EXECUTE BLOCK
                (serial_number VARCHAR(64) = @serial_number
                ,device_id VARCHAR(64) = @device_id
                ,status SMALLINT = @status
                ,model_name VARCHAR(64) = @model_name
                ,base_model_name VARCHAR(64) = @base_model_name
                ,ip_address VARCHAR(254) = @ip_address
                ,subnet_mask VARCHAR(16) = @subnet_mask
                ,host_name VARCHAR(64) = @host_name
                ,mac_address VARCHAR(17) = @mac_address
                ,sys_description VARCHAR(256) = @sys_description
                ,sys_location VARCHAR(256) = @sys_location
                ,print_speed INTEGER = @print_speed
                ,sortable_ip VARCHAR(32) = @sortable_ip
                ,registered_to_dordalix SMALLINT = @registered_to_dordalix
                ,server_url VARCHAR(261) = @server_url
                ,is_local_device_agent SMALLINT = @is_local_device_agent
                ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                ,authenticate_mode SMALLINT = @authenticate_mode
                ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                ,support_fax SMALLINT = @support_fax
                ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                ,oem_brand_name VARCHAR(64) = @oem_brand_name
                ,equipment_id VARCHAR(32) = @equipment_id
                ,time_zone VARCHAR(128) = @time_zone
                ,last_seen TIMESTAMP = @last_seen
                ,is_location_writable SMALLINT = @is_location_writable
                ,is_asset_number_writable SMALLINT = @is_asset_number_writable
                ,is_wifi_connected SMALLINT = @is_wifi_connected
                ,support_dual_container SMALLINT = @support_dual_container)
              AS
              BEGIN
                  UPDATE ""DeviceBaseInfo""
                  SET @col-for-DeviceBaseInfo
                  WHERE ""device_id"" = :device_id;
                  
                  UPDATE ""Device""
                  SET @col-for-Device
                  WHERE ""device_id"" = :device_id;

                  UPDATE OR INSERT INTO ""DeviceNetworkInterfaces""
                      (@col-for-DevNetworkInterfaces)
                  VALUES
                      (@val-for-DevNetworkInterfaces)
                  MATCHING (""device_id"", ""ip_address"");
                 
                  @query-for-queryForDeviceCapability
              END;";
        /// <summary>
        /// Uses `:device_id` because this text is placed inside the block body, where only the
        /// block's inputs are visible.
        /// </summary>
        internal const string CapabilityUpdateTemplateForUpsert = 
            @"UPDATE ""DeviceCapability""
                  SET @col-for-colForDeviceCapability
                  WHERE ""device_id"" = :device_id;";


        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise it always writes
        /// `serial_number`, `model_name`, `status`, `ip_address` and `last_seen` from block inputs,
        /// and sets `connected_on` to the current time.
        /// </summary>
        internal static string BuildDeviceUpsert(List<string> columns)
        {
            if (columns == null || columns.Count == 0) return string.Empty;

            StringBuilder sqlInsert = new StringBuilder(DeviceUpsertBlock);
            StringBuilder colColForDevice = new StringBuilder(
               @"""serial_number"" = :serial_number
                      ,""model_name"" = :model_name");
            StringBuilder colColForDeviceBaseInfo = new StringBuilder(
               @"""status"" = :status
                      ,""ip_address"" = :ip_address
                      ,""connected_on"" = CURRENT_TIMESTAMP
                      ,""last_seen"" = :last_seen");
            StringBuilder colForDevNetInterface = new StringBuilder(@"""device_id"",""ip_address""");
            StringBuilder valForDevNetInterface = new StringBuilder(":device_id,:ip_address");

            StringBuilder updateDevCapability = new StringBuilder(CapabilityUpdateTemplateForUpsert);
            StringBuilder colColForDevCapability = new StringBuilder();

            // Names are routed as in the update builder, but they reference block inputs through
            // `:`. For example, ["host_name","support_fax"] gives an interface upsert over
            // `device_id`, `ip_address` and `host_name` with values `:device_id`, `:ip_address`
            // and `:host_name`, and a capability SET of `"support_fax" = :support_fax`.
            columns.Distinct().ToList().ForEach(col =>
            {
                switch (col)
                {
                    case "base_model_name":
                        colColForDevice.Append($",\"{col}\" = :{col}");                        
                        return;
                    case "subnet_mask":
                    case "print_speed":
                    case "registered_to_dordalix":
                    case "authenticate_mode":
                    case "server_url":
                    case "is_local_device_agent":
                    case "oem_brand_name":
                    case "equipment_id":
                        colColForDeviceBaseInfo.Append($",\"{col}\" = :{col}");
                        return;
                    case "sys_description":
                    case "mac_address":
                    case "sortable_ip":
                    case "sys_location":
                    case "host_name":
                        colForDevNetInterface.Append($",\"{col}\"");
                        valForDevNetInterface.Append($",:{col}");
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
                        colColForDevCapability.Append($"\"{col}\" = :{col},");
                        return;
                    // A name that matches no case contributes nothing to any statement.
                    default:
                        return;
                }
            });

            // Base info is replaced before device for the same reason as in the update builder:
            // `@col-for-Device` is a prefix of `@col-for-DeviceBaseInfo`, so the longer token must
            // go first.
            sqlInsert.Replace("@col-for-DeviceBaseInfo", colColForDevice.ToString());
            sqlInsert.Replace("@col-for-Device", colColForDeviceBaseInfo.ToString());
            // Both lists always start with the key columns, so the interface upsert always runs
            // and makes sure a row exists for this device and IP.
            sqlInsert.Replace("@col-for-DevNetworkInterfaces", colForDevNetInterface.ToString());
            sqlInsert.Replace("@val-for-DevNetworkInterfaces", valForDevNetInterface.ToString());
            // Within the block, capability values are only updated, never inserted. When no
            // capability column was requested, the slot is left empty.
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


        internal const string FirmwareUpsertTemplate =
            @"UPDATE OR INSERT INTO ""DeviceFirmware""
                (@col-for-DeviceFirmware)
              VALUES
                (@val-for-DeviceFirmware)
              MATCHING (""device_id"");";

        internal static string BuildFirmwareUpsert(List<string> columns)
        {
            if (columns == null) columns = new List<string>();
            StringBuilder update = new StringBuilder(FirmwareUpsertTemplate);
            StringBuilder colCols = new StringBuilder();
            StringBuilder colVals = new StringBuilder();

            var removedDups = columns.Distinct().ToList();
            if (!removedDups.Contains(@"device_id")) removedDups.Insert(0, "device_id");
            removedDups.ForEach(col =>
            {
                colCols.Append($"\"{col}\",");
                colVals.Append($"@{col},");
            });
            update.Replace("@col-for-DeviceFirmware", colCols.ToString().TrimEnd(','));
            update.Replace("@val-for-DeviceFirmware", colVals.ToString().TrimEnd(','));
            return update.ToString();
        }


        /// <summary>
        /// Updates the capability row and inserts one when `row_count`, the number of rows the last
        /// statement touched, is zero. Every declared input must be bound even if it is not among
        /// the requested columns.
        /// </summary>
        internal const string CapabilityUpsertBlock =
            @"EXECUTE BLOCK
                  (device_id VARCHAR(64) = @device_id
                  ,color_mono SMALLINT = @color_mono
                  ,support_duplexer SMALLINT = @support_duplexer
                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                  ,support_scanner SMALLINT = @support_scanner
                  ,support_fax SMALLINT = @support_fax
                  ,support_staple SMALLINT = @support_staple
                  ,support_punch SMALLINT = @support_punch
                  ,support_card_reader SMALLINT = @support_card_reader
                  ,allowlisting_value SMALLINT = @allowlisting_value
                  ,secureboot_value SMALLINT = @secureboot_value
                  ,secureboot_fw_value SMALLINT = @secureboot_fw_value
                  ,support_address_book SMALLINT = @support_address_book
                  ,support_document_box SMALLINT = @support_document_box
                  ,support_user_list SMALLINT = @support_user_list
                  ,support_job_log SMALLINT = @support_job_log
                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                  ,is_ssl_supported SMALLINT = @is_ssl_supported
                  ,is_ssl_enabled SMALLINT = @is_ssl_enabled
                  ,is_wifi_connected SMALLINT = @is_wifi_connected
                  ,is_mfp SMALLINT = @is_mfp
                  ,support_maintenance_kit SMALLINT = @support_maintenance_kit)
              AS
              BEGIN
                  UPDATE ""DeviceCapability""
                  SET @col-val-for-DeviceCapability
                  WHERE ""device_id"" = :device_id;
                  
                  IF (row_count = 0) THEN
                      INSERT INTO ""DeviceCapability""
                          (@col-for-DeviceCapability)
                      VALUES
                          (@val-for-DeviceCapability);
              END;";

        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise it adds `device_id` and
        /// builds all three lists with `:name` references to block inputs, so any requested name
        /// must also be a declared input.
        /// </summary>
        internal static string BuildCapabilityUpsert(List<string> columns)
        {
            if (columns == null || columns.Count == 0) return string.Empty;

            StringBuilder update = new StringBuilder(CapabilityUpsertBlock);
            StringBuilder colColVal = new StringBuilder();
            StringBuilder colCol = new StringBuilder();
            StringBuilder colVal = new StringBuilder();

            var removedDups = columns.Distinct().ToList();
            if (!removedDups.Contains(@"device_id")) removedDups.Insert(0, "device_id");
            removedDups.ForEach(col =>
            {
                colColVal.Append($"\"{col}\" = :{col},");
                colCol.Append($"\"{col}\",");
                colVal.Append($":{col},");
            });

            update.Replace("@col-val-for-DeviceCapability", colColVal.ToString().TrimEnd(','));
            update.Replace("@col-for-DeviceCapability", colCol.ToString().TrimEnd(','));
            update.Replace("@val-for-DeviceCapability", colVal.ToString().TrimEnd(','));
            return update.ToString();
        }

    }
}
