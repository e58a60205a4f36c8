/*
 * Builds Firebird SQL for device updates and upserts from a caller-chosen list of column names.
 * The device update wraps several statements in an EXECUTE BLOCK whose header binds a fixed set of
 * @ parameters to local inputs. The body reads those inputs with colon-prefixed names. The builder
 * sorts each chosen name into the table it belongs to and fills the template's placeholders.
 * Firmware rows use a single UPDATE OR INSERT keyed on device_id, while capability rows use a
 * block that updates first and inserts only when no row changed; both add device_id to the list
 * when it is absent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    /// <summary>
    /// Contains only constants and static builders; each call assembles a fresh string, and nothing
    /// is kept between calls.
    /// </summary>
    class QueriesFirebird
    {
        //Device_Firebird.cs;
        internal const string UpdateDeviceQueryExtTemplate = "EXECUTE BLOCK\r\n" +
                "                (serial_number VARCHAR(64) = @serial_number\r\n" +
                "                ,device_id VARCHAR(64) = @device_id\r\n" +
                "                ,status SMALLINT = @status\r\n" +
                "                ,model_name VARCHAR(64) = @model_name\r\n" +
                "                ,base_model_name VARCHAR(64) = @base_model_name\r\n" +
                "                ,ip_address VARCHAR(254) = @ip_address\r\n" +
                "                ,subnet_mask VARCHAR(16) = @subnet_mask\r\n" +
                "                ,host_name VARCHAR(64) = @host_name\r\n" +
                "                ,mac_address VARCHAR(17) = @mac_address\r\n" +
                "                ,sys_description VARCHAR(256) = @sys_description\r\n" +
                "                ,sys_location VARCHAR(256) = @sys_location\r\n" +
                "                ,print_speed INTEGER = @print_speed\r\n" +
                "                ,sortable_ip VARCHAR(32) = @sortable_ip\r\n" +
                "                ,registered_to_dordalix SMALLINT = @registered_to_dordalix\r\n" +
                "                ,server_url VARCHAR(261) = @server_url\r\n" +
                "                ,is_local_device_agent SMALLINT = @is_local_device_agent\r\n" +
                "                ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated\r\n" +
                "                ,is_pdf_searchable SMALLINT = @is_pdf_searchable\r\n" +
                "                ,authenticate_mode SMALLINT = @authenticate_mode\r\n" +
                "                ,support_hdd_ssd SMALLINT = @support_hdd_ssd\r\n" +
                "                ,support_fax SMALLINT = @support_fax\r\n" +
                "                ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed\r\n" +
                "                ,oem_brand_name VARCHAR(64) = @oem_brand_name\r\n" +
                "                ,equipment_id VARCHAR(32) = @equipment_id\r\n" +
                "                ,time_zone VARCHAR(128) = @time_zone\r\n" +
                "                ,last_seen TIMESTAMP = @last_seen\r\n" +
                "                ,is_location_writable SMALLINT = @is_location_writable\r\n" +
                "                ,is_asset_number_writable SMALLINT = @is_asset_number_writable\r\n" +
                "                ,is_wifi_connected SMALLINT = @is_wifi_connected\r\n" +
                "                ,support_dual_container SMALLINT = @support_dual_container)\r\n" +
              "              AS\r\n" +
              "              BEGIN\r\n" +
                  "                  UPDATE \"DeviceBaseInfo\"\r\n" +
                  "                  SET @col-for-DeviceBaseInfo\r\n" +
                  "                  WHERE \"device_id\" = :device_id;\r\n" +
                  "                  \r\n" +
                  "                  UPDATE \"Device\"\r\n" +
                  "                  SET @col-for-Device\r\n" +
                  "                  WHERE \"device_id\" = :device_id;\r\n" +
                  "\r\n" +
                  "                  UPDATE OR INSERT INTO \"DeviceNetworkInterfaces\"\r\n" +
                      "                      (@col-for-DevNetworkInterfaces)\r\n" +
                  "                  VALUES\r\n" +
                      "                      (@val-for-DevNetworkInterfaces)\r\n" +
                  "                  MATCHING (\"device_id\", \"ip_address\");\r\n" +
                  "                 \r\n" +
                  "                  @query-for-queryForDeviceCapability\r\n" +
              "              END;";

        /// <summary>
        /// Capability UPDATE fragment spliced into the device block; it reads :device_id as a block
        /// input, so it is valid only inside that EXECUTE BLOCK.
        /// </summary>
        internal const string updateDCTemplate =
                      "UPDATE \"DeviceCapability\"\r\n" +
                      "                  SET @col-for-colForDeviceCapability\r\n" +
                      "                  WHERE \"device_id\" = :device_id;";
        /// <summary>
        /// Builds the Firebird device update block and returns an empty string for null or empty
        /// input. DeviceBaseInfo, Device and the network interface upsert are always written with
        /// fixed columns, and each chosen name extends one of them or the capability update.
        /// Example: ["host_name", "support_fax", "host_name"] yields an upsert over
        /// ("device_id","ip_address","host_name") with values (:device_id,:ip_address,:host_name),
        /// plus a DeviceCapability update setting "support_fax" = :support_fax.
        /// </summary>
        internal static string UpdateDeviceQueryExtended(List<string> columns)
        {
            if (columns == null || columns.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder queryDeviceExt = new StringBuilder(UpdateDeviceQueryExtTemplate);
            // serial_number and model_name are set on every call; the optional base-info
            // assignment starts with a comma so it can be appended without trimming.
            StringBuilder colForDeviceBaseInfo = new StringBuilder("\"serial_number\" = :serial_number\r\n                      " +
                                                                   ",\"model_name\" = :model_name");
            // connected_on takes the database's CURRENT_TIMESTAMP rather than a parameter, so it
            // records when the statement ran.
            StringBuilder colForDevice = new StringBuilder("\"status\" = :status\r\n                      " +
                                                           ",\"ip_address\" = :ip_address\r\n                      " +
                                                           ",\"connected_on\" = CURRENT_TIMESTAMP\r\n                      " +
                                                           ",\"last_seen\" = :last_seen");
            // The network column and value lists start with the key pair named in MATCHING, so the
            // upsert has its match columns even when no network name is chosen.
            StringBuilder colForDeviceNetworkInterfaces = new StringBuilder("\"device_id\",\"ip_address\"");
            StringBuilder valForDeviceNetworkInterfaces = new StringBuilder(":device_id,:ip_address");
            StringBuilder updateDC = new StringBuilder(updateDCTemplate);
            // This list starts empty, so its assignments carry a trailing comma that is trimmed
            // once all of them are added.
            StringBuilder colForDeviceCapability = new StringBuilder();

            // Duplicates are dropped first, so a name given twice cannot appear twice in a SET
            // list or in the upsert's column list.
            columns.Distinct().ToList().ForEach(column =>
            {
                // Routes each name to the table that holds it. A name matched by no case, such as
                // status or device_id, is skipped, and a list holding only such names still
                // returns the block with just the fixed columns.
                switch (column)
                {
                    // base_model_name is the only optional DeviceBaseInfo column.
                    case "base_model_name":
                        colForDeviceBaseInfo.Append($",\"{column}\" = :{column}");
                        break;
                    // These names are appended to the Device row after the fixed status,
                    // ip_address, connected_on and last_seen assignments.
                    case "subnet_mask":
                    case "print_speed":
                    case "registered_to_dordalix":
                    case "authenticate_mode":
                    case "server_url":
                    case "is_local_device_agent":
                    case "oem_brand_name":
                    case "equipment_id":
                        colForDevice.Append($",\"{column}\" = :{column}");
                        break;
                    // The column and its value are appended in the same step, so both upsert lists
                    // stay aligned by position.
                    case "sys_description":
                    case "mac_address":
                    case "sortable_ip":
                    case "sys_location":
                    case "host_name":
                        colForDeviceNetworkInterfaces.Append($",\"{column}\"");
                        valForDeviceNetworkInterfaces.Append($",:{column}");
                        break;
                    // These flags go to the optional DeviceCapability update. Each is declared as
                    // a SMALLINT input in the block header, which the body needs because it reads
                    // them as :name.
                    case "support_hdd_ssd":
                    case "support_fax":
                    case "is_pdf_searchable":
                    case "is_wifi_connected":
                    case "is_scan_extension_activated":
                    case "is_optional_hdd_installed":
                    case "is_location_writable":
                    case "is_asset_number_writable":
                    case "support_dual_container":
                        colForDeviceCapability.Append($"\"{column}\" = :{column},");
                        break;
                }
            });

            // Order matters here: "@col-for-Device" is the start of "@col-for-DeviceBaseInfo".
            // Replacing it first would leave the Device assignments followed by the text BaseInfo
            // inside the base-info UPDATE.
            queryDeviceExt.Replace("@col-for-DeviceBaseInfo", colForDeviceBaseInfo.ToString());
            queryDeviceExt.Replace("@col-for-Device", colForDevice.ToString());
            queryDeviceExt.Replace("@col-for-DevNetworkInterfaces", colForDeviceNetworkInterfaces.ToString());
            queryDeviceExt.Replace("@val-for-DevNetworkInterfaces", valForDeviceNetworkInterfaces.ToString());
            
            // When no capability flag is chosen, the placeholder is removed and the block ends
            // after the network upsert.
            if(colForDeviceCapability.Length > 0)
            {
                // The fragment's own placeholder is filled before the fragment is spliced in, so
                // no placeholder text is left in the result.
                updateDC.Replace("@col-for-colForDeviceCapability", colForDeviceCapability.ToString().TrimEnd(','));
                queryDeviceExt.Replace("@query-for-queryForDeviceCapability", updateDC.ToString());
            }
            else
            {
                queryDeviceExt.Replace("@query-for-queryForDeviceCapability", string.Empty);
            }

            return queryDeviceExt.ToString();    
        }

        // DeviceFirmware_Firebird
        internal const string InsertOrUpdateDeviceFwExtTemplate = 
            "UPDATE OR INSERT INTO \"DeviceFirmware\"\r\n" +
                "                (@col-for-DeviceFirmware)\r\n" +
            "              VALUES\r\n" +
                "                (@val-for-DeviceFirmware)\r\n" +
            "              MATCHING (\"device_id\");";

        internal static string InsertOrUpdateDeviceFirmwareExtFirebird(List<string> columns)
        {
            if (columns == null)
            {
                columns = new List<string>();
            }

            StringBuilder queryDeviceFw = new StringBuilder(InsertOrUpdateDeviceFwExtTemplate);
            StringBuilder colForDeviceFirmware = new StringBuilder();
            StringBuilder valForDeviceFirmware = new StringBuilder();

            // Working on a deduplicated copy leaves the caller's list unchanged when device_id is
            // added.
            List<string> columnList = columns.Distinct().ToList();
            // Add device_id if not present
            if (!columnList.Contains("device_id"))
            {
                // device_id is put first so that it leads both lists and the key named in MATCHING
                // is always supplied.
                columnList.Insert(0, "device_id");
            }

            // Column and value lists are built in one loop, so each position in one list matches
            // the same position in the other.
            columnList.ForEach(column =>
            {
                colForDeviceFirmware.Append($"\"{column}\",");
                valForDeviceFirmware.Append($"@{column},");
            });

            queryDeviceFw.Replace("@col-for-DeviceFirmware", colForDeviceFirmware.ToString().TrimEnd(','));
            queryDeviceFw.Replace("@val-for-DeviceFirmware", valForDeviceFirmware.ToString().TrimEnd(','));

            return queryDeviceFw.ToString();
        }

        // DeviceCapability_Firebird
        internal const string InserOrUpdateDeviceCapabilitiesTemplate = 
            "EXECUTE BLOCK\r\n" +
                  "                  (device_id VARCHAR(64) = @device_id\r\n" +
                  "                  ,color_mono SMALLINT = @color_mono\r\n" +
                  "                  ,support_duplexer SMALLINT = @support_duplexer\r\n" +
                  "                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd\r\n" +
                  "                  ,support_scanner SMALLINT = @support_scanner\r\n" +
                  "                  ,support_fax SMALLINT = @support_fax\r\n" +
                  "                  ,support_staple SMALLINT = @support_staple\r\n" +
                  "                  ,support_punch SMALLINT = @support_punch\r\n" +
                  "                  ,support_card_reader SMALLINT = @support_card_reader\r\n" +
                  "                  ,allowlisting_value SMALLINT = @allowlisting_value\r\n" +
                  "                  ,secureboot_value SMALLINT = @secureboot_value\r\n" +
                  "                  ,secureboot_fw_value SMALLINT = @secureboot_fw_value\r\n" +
                  "                  ,support_address_book SMALLINT = @support_address_book\r\n" +
                  "                  ,support_document_box SMALLINT = @support_document_box\r\n" +
                  "                  ,support_user_list SMALLINT = @support_user_list\r\n" +
                  "                  ,support_job_log SMALLINT = @support_job_log\r\n" +
                  "                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated\r\n" +
                  "                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable\r\n" +
                  "                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed\r\n" +
                  "                  ,is_ssl_supported SMALLINT = @is_ssl_supported\r\n" +
                  "                  ,is_ssl_enabled SMALLINT = @is_ssl_enabled\r\n" +
                  "                  ,is_wifi_connected SMALLINT = @is_wifi_connected\r\n" +
                  "                  ,is_mfp SMALLINT = @is_mfp\r\n" +
                  "                  ,support_maintenance_kit SMALLINT = @support_maintenance_kit)\r\n" +
              "              AS\r\n" +
              "              BEGIN\r\n" +
                  "                  UPDATE \"DeviceCapability\"\r\n" +
                  "                  SET @col-val-for-DeviceCapability\r\n" +
                  "                  WHERE \"device_id\" = :device_id;\r\n" +
                  "                  \r\n" +
                  "                  IF (row_count = 0) THEN\r\n" +
                      "                      INSERT INTO \"DeviceCapability\"\r\n" +
                          "                          (@col-for-DeviceCapability)\r\n" +
                      "                      VALUES\r\n" +
                          "                          (@val-for-DeviceCapability);\r\n" +
              "              END;";

        /// <summary>
        /// Builds the Firebird capability upsert block; unlike the firmware builder, it returns an
        /// empty string for a null or empty list. The block updates the device's row first and
        /// inserts one when row_count shows nothing changed. Example: ["color_mono"] gives SET
        /// "device_id" = :device_id,"color_mono" = :color_mono and INSERT
        /// ("device_id","color_mono") VALUES (:device_id,:color_mono). Every chosen name must be
        /// one of the inputs declared in the block header, since the body reads it as :name.
        /// </summary>
        internal static string InserOrUpdateDeviceCapabilities(List<string> columns)
        {
            if (columns == null || columns.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder queryDeviceCapability = new StringBuilder(InserOrUpdateDeviceCapabilitiesTemplate);
            StringBuilder colValForDeviceCapabilites = new StringBuilder();
            StringBuilder colForDeviceCapabilities = new StringBuilder();
            StringBuilder valForDeviceCapabilities = new StringBuilder();

            List<string> columnList = columns.Distinct().ToList();
            // Add device_id if not present
            if (!columnList.Contains("device_id"))
            {
                // device_id is forced in so that the INSERT branch creates a row with its key; it
                // also appears in the SET list, where it assigns the same value it was matched on.
                columnList.Insert(0, "device_id");
            }

            // One pass fills the SET list and the insert column and value lists, keeping all three
            // in the same order.
            columnList.ForEach(column =>
            {
                colValForDeviceCapabilites.Append($"\"{column}\" = :{column},");
                colForDeviceCapabilities.Append($"\"{column}\",");
                valForDeviceCapabilities.Append($":{column},");
            });

            // Each list ends with one comma, which is trimmed before the list replaces its
            // placeholder. None of the three placeholders is contained in another, so the order of
            // these replacements does not matter.
            queryDeviceCapability.Replace("@col-val-for-DeviceCapability", colValForDeviceCapabilites.ToString().TrimEnd(','));
            queryDeviceCapability.Replace("@col-for-DeviceCapability", colForDeviceCapabilities.ToString().TrimEnd(','));
            queryDeviceCapability.Replace("@val-for-DeviceCapability", valForDeviceCapabilities.ToString().TrimEnd(','));

            return queryDeviceCapability.ToString();
        }
    }
}
