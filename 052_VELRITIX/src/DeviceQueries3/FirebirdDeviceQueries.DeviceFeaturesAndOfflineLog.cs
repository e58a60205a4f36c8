/*
 * Supplies Firebird SQL text for the following kinds of data: per-device network, feature and
 * option rows; post-result and latest-value timestamps; a device's move to a new IP address; and
 * an offline log. Each method only returns a string and never opens a connection or binds values,
 * so the caller runs it and supplies every @-named parameter it contains. Tables holding one row
 * per device are written with UPDATE OR INSERT ... MATCHING ("device_id"), while tables holding
 * many rows per device come as an insert and delete pair keyed by device_id. Offline-log rows are
 * written by one insert, found and closed through their null online_time, and thinned by a
 * positional delete.
 */
namespace DeviceQueries3 {
internal sealed partial class FirebirdDeviceQueries : DeviceQueries2.QueryProvider2, OBROVIK.DataAccess.DbController.Abstract.IFirebirdQueryProviderType {
internal override string GetDeviceNetworkUpsert() {
return 
                    "UPDATE OR INSERT INTO \"DeviceNetwork\"" +
"\r\n" +
"                  (\"device_id\"" +
"\r\n" +
"                  ,\"ethernet_mode\"" +
"\r\n" +
"                  ,\"ipv4_is_used\"" +
"\r\n" +
"                  ,\"ipv4_dhcp\"" +
"\r\n" +
"                  ,\"ipv4_auto_ip\"" +
"\r\n" +
"                  ,\"ipv4_ip_address\"" +
"\r\n" +
"                  ,\"ipv4_subnet_mask\"" +
"\r\n" +
"                  ,\"ipv4_default_gateway\"" +
"\r\n" +
"                  ,\"ipv4_domain_name\"" +
"\r\n" +
"                  ,\"ipv4_primary_dns\"" +
"\r\n" +
"                  ,\"ipv4_secondary_dns\"" +
"\r\n" +
"                  ,\"ipv6_is_used\"" +
"\r\n" +
"                  ,\"ipv6_ra\"" +
"\r\n" +
"                  ,\"ipv6_dhcp\"" +
"\r\n" +
"                  ,\"ipv6_manual_ip\"" +
"\r\n" +
"                  ,\"ipv6_manual_ip_pref_length\"" +
"\r\n" +
"                  ,\"ipv6_linklocal_ip\"" +
"\r\n" +
"                  ,\"ipv6_stateless_ip\"" +
"\r\n" +
"                  ,\"ipv6_stateless_ip_pref_length\"" +
"\r\n" +
"                  ,\"ipv6_stateful_ip\"" +
"\r\n" +
"                  ,\"ipv6_stateful_ip_pref_length\"" +
"\r\n" +
"                  ,\"ipv6_default_gateway\"" +
"\r\n" +
"                  ,\"ipv6_domain_name\"" +
"\r\n" +
"                  ,\"ipv6_primary_dns\"" +
"\r\n" +
"                  ,\"ipv6_secondary_dns\"" +
"\r\n" +
"                  ,\"wireless_mode\"" +
"\r\n" +
"                  ,\"wireless_connection_status\"" +
"\r\n" +
"                  ,\"wireless_ssid\"" +
"\r\n" +
"                  ,\"wireless_security\"" +
"\r\n" +
"                  ,\"wireless_channel\"" +
"\r\n" +
"                  ,\"wireless_rssi\"" +
"\r\n" +
"                  ,\"wifi_mode\"" +
"\r\n" +
"                  ,\"wifi_device_name\"" +
"\r\n" +
"                  ,\"wifi_ssid\"" +
"\r\n" +
"                  ,\"wifi_security\"" +
"\r\n" +
"                  ,\"wifi_pre_shared_key\"" +
"\r\n" +
"                  ,\"wifi_channel\"" +
"\r\n" +
"                  ,\"interface_type\")" +
"\r\n" +
"              VALUES" +
"\r\n" +
"                  (@device_id" +
"\r\n" +
"                  ,@ethernet_mode" +
"\r\n" +
"                  ,@ipv4_is_used" +
"\r\n" +
"                  ,@ipv4_dhcp" +
"\r\n" +
"                  ,@ipv4_auto_ip" +
"\r\n" +
"                  ,@ipv4_ip_address" +
"\r\n" +
"                  ,@ipv4_subnet_mask" +
"\r\n" +
"                  ,@ipv4_default_gateway" +
"\r\n" +
"                  ,@ipv4_domain_name" +
"\r\n" +
"                  ,@ipv4_primary_dns" +
"\r\n" +
"                  ,@ipv4_secondary_dns" +
"\r\n" +
"                  ,@ipv6_is_used" +
"\r\n" +
"                  ,@ipv6_ra" +
"\r\n" +
"                  ,@ipv6_dhcp" +
"\r\n" +
"                  ,@ipv6_manual_ip" +
"\r\n" +
"                  ,@ipv6_manual_ip_pref_length" +
"\r\n" +
"                  ,@ipv6_linklocal_ip" +
"\r\n" +
"                  ,@ipv6_stateless_ip" +
"\r\n" +
"                  ,@ipv6_stateless_ip_pref_length" +
"\r\n" +
"                  ,@ipv6_stateful_ip" +
"\r\n" +
"                  ,@ipv6_stateful_ip_pref_length" +
"\r\n" +
"                  ,@ipv6_default_gateway" +
"\r\n" +
"                  ,@ipv6_domain_name" +
"\r\n" +
"                  ,@ipv6_primary_dns" +
"\r\n" +
"                  ,@ipv6_secondary_dns" +
"\r\n" +
"                  ,@wireless_mode" +
"\r\n" +
"                  ,@wireless_connection_status" +
"\r\n" +
"                  ,@wireless_ssid" +
"\r\n" +
"                  ,@wireless_security" +
"\r\n" +
"                  ,@wireless_channel" +
"\r\n" +
"                  ,@wireless_rssi" +
"\r\n" +
"                  ,@wifi_mode" +
"\r\n" +
"                  ,@wifi_device_name" +
"\r\n" +
"                  ,@wifi_ssid" +
"\r\n" +
"                  ,@wifi_security" +
"\r\n" +
"                  ,@wifi_pre_shared_key" +
"\r\n" +
"                  ,@wifi_channel" +
"\r\n" +
"                  ,@interface_type)" +
"\r\n" +
"              MATCHING (\"device_id\");";
}
internal override string GetWiFiClientInsert() {
return 
                    "INSERT INTO \"DeviceWiFiClient\"" +
"\r\n" +
"                  (\"device_id\"" +
"\r\n" +
"                  ,\"mac_address\"" +
"\r\n" +
"                  ,\"wifi_device_name\")" +
"\r\n" +
"              VALUES" +
"\r\n" +
"                  (@device_id" +
"\r\n" +
"                  ,@mac_address" +
"\r\n" +
"                  ,@wifi_device_name);";
}
/// <summary>
/// Removes every client row of the device in one statement. Running it before the inserts replaces
/// the stored list rather than appending to it; a device with no rows simply affects zero rows.
/// </summary>
internal override string GetWiFiClientDelete() {
return 
                    "DELETE FROM \"DeviceWiFiClient\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id;";
}
/// <summary>
/// Same single-row upsert pattern as the network row, keyed only on device_id, so each call
/// replaces all five feature values of that device.
/// </summary>
internal override string GetFunctionalityUpsert() {
return 
                    "UPDATE OR INSERT INTO \"DeviceFunctionality\"" +
"\r\n" +
"                  (\"device_id\"" +
"\r\n" +
"                  ,\"fiery_name\"" +
"\r\n" +
"                  ,\"fiery_absolute_name\"" +
"\r\n" +
"                  ,\"hypas_api_version\"" +
"\r\n" +
"                  ,\"hypas_max_apps\"" +
"\r\n" +
"                  ,\"hypas_max_apps_for_mobile\")" +
"\r\n" +
"              VALUES" +
"\r\n" +
"                  (@device_id" +
"\r\n" +
"                  ,@fiery_name" +
"\r\n" +
"                  ,@fiery_absolute_name" +
"\r\n" +
"                  ,@hypas_api_version" +
"\r\n" +
"                  ,@hypas_max_apps" +
"\r\n" +
"                  ,@hypas_max_apps_for_mobile)" +
"\r\n" +
"              MATCHING (\"device_id\");";
}
/// <summary>
/// One row per function type; the device's set is rebuilt by deleting with GetPolicyFunctionDelete
/// and then inserting each type.
/// </summary>
internal override string GetPolicyFunctionInsert() {
return 
                    "INSERT INTO \"PolicyManagerFunction\"" +
"\r\n" +
"                  (\"device_id\"" +
"\r\n" +
"                  ,\"function_type\")" +
"\r\n" +
"              VALUES" +
"\r\n" +
"                  (@device_id" +
"\r\n" +
"                  ,@function_type);";
}
/// <summary>
/// Clears all function rows of the device, leaving an empty set if no inserts follow.
/// </summary>
internal override string GetPolicyFunctionDelete() {
return 
                    "DELETE FROM \"PolicyManagerFunction\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id;";
}
/// <summary>
/// Adds one emulation entry, name and number, for the device; repeated per entry.
/// </summary>
internal override string GetEmulationInfoInsert() {
return 
                    "INSERT INTO \"DeviceEmulationInfo\"" +
"\r\n" +
"                  (\"device_id\"" +
"\r\n" +
"                  ,\"name\"" +
"\r\n" +
"                  ,\"emulation_number\")" +
"\r\n" +
"              VALUES" +
"\r\n" +
"                  (@device_id" +
"\r\n" +
"                  ,@name" +
"\r\n" +
"                  ,@emulation_number);";
}
/// <summary>
/// Clears every emulation entry of the device before a new list is inserted.
/// </summary>
internal override string GetEmulationInfoDelete() {
return 
                    "DELETE FROM \"DeviceEmulationInfo\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id;";
}
/// <summary>
/// Adds one option serial number with its type; a device with several options gets one row each.
/// </summary>
internal override string GetOptionSerialNumberInsert() {
return 
                    "INSERT INTO \"OptionSerialNumber\"" +
"\r\n" +
"                  (\"device_id\"" +
"\r\n" +
"                  ,\"type\"" +
"\r\n" +
"                  ,\"serial_number\")" +
"\r\n" +
"              VALUES" +
"\r\n" +
"                  (@device_id" +
"\r\n" +
"                  ,@type" +
"\r\n" +
"                  ,@serial_number);";
}
/// <summary>
/// Deletes all option serial rows of the device regardless of type.
/// </summary>
internal override string GetOptionSerialNumberDelete() {
return 
                    "DELETE FROM \"OptionSerialNumber\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id;";
}
/// <summary>
/// Adds one supported feature type per call for the device.
/// </summary>
internal override string GetRemoteMaintenanceFeatureInsert() {
return 
                    "INSERT INTO \"RemoteMaintenanceFeature\"" +
"\r\n" +
"                  (\"device_id\"" +
"\r\n" +
"                  ,\"feature_type\")" +
"\r\n" +
"              VALUES" +
"\r\n" +
"                  (@device_id" +
"\r\n" +
"                  ,@feature_type);";
}
/// <summary>
/// Clears the device's whole feature list; no per-type delete is offered here.
/// </summary>
internal override string GetRemoteMaintenanceFeatureDelete() {
return 
                    "DELETE FROM \"RemoteMaintenanceFeature\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id;";
}
/// <summary>
/// Adds one USB device type per call for the device.
/// </summary>
internal override string GetUsbDeviceInsert() {
return 
                    "INSERT INTO \"UsbDevice\"" +
"\r\n" +
"                  (\"device_id\"" +
"\r\n" +
"                  ,\"usb_device_type\")" +
"\r\n" +
"              VALUES" +
"\r\n" +
"                  (@device_id" +
"\r\n" +
"                  ,@usb_device_type);";
}
/// <summary>
/// Removes every USB row of the device in one statement.
/// </summary>
internal override string GetUsbDeviceDelete() {
return 
                    "DELETE FROM \"UsbDevice\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id;";
}
/// <summary>
/// Adds one default unit with its serial number for the device.
/// </summary>
internal override string GetDefaultUnitInsert() {
return 
                    "INSERT INTO \"DeviceDefaultUnit\"" +
"\r\n" +
"                  (\"device_id\"" +
"\r\n" +
"                  ,\"unit_type\"" +
"\r\n" +
"                  ,\"serial_number\")" +
"\r\n" +
"              VALUES" +
"\r\n" +
"                  (@device_id" +
"\r\n" +
"                  ,@unit_type" +
"\r\n" +
"                  ,@serial_number);";
}
/// <summary>
/// Clears all default-unit rows of the device before they are re-inserted.
/// </summary>
internal override string GetDefaultUnitDelete() {
return 
                    "DELETE FROM \"DeviceDefaultUnit\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id;";
}
internal override string GetAlertCountSinceLastPosting() {
return 
                    "SELECT COUNT(\"device_id\") AS \"amount\"" +
"\r\n" +
"              FROM \"DeviceAlerts\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id AND (\"receive_time\" > @last_posting_time OR \"end_time\" > @last_posting_time)";
}
/// <summary>
/// Returns the stored post_alerts_result_time for the device, or no row if the device has no base
/// info row.
/// </summary>
internal override string GetAlertsPostResultTime() {
return 
                    "SELECT \"post_alerts_result_time\"" +
"\r\n" +
"              FROM \"DeviceBaseInfo\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id";
}
/// <summary>
/// FIRST (1) with ORDER BY DESC yields only the newest value_updated among the device's counter
/// rows; a device without counters yields no row at all.
/// </summary>
internal override string GetLatestCounterValueTime() {
return 
                    "SELECT FIRST (1) \"value_updated\"" +
"\r\n" +
"              FROM \"DeviceCounter\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id " +
"\r\n" +
"              ORDER BY \"value_updated\" DESC";
}
/// <summary>
/// Reads the counter post-result time from the base info row, in the same form as the alert and
/// consumable variants.
/// </summary>
internal override string GetCounterPostResultTime() {
return 
                    "SELECT \"post_counter_result_time\"" +
"\r\n" +
"              FROM \"DeviceBaseInfo\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id";
}
/// <summary>
/// Same newest-first single-row pattern as the counter query, applied to toner rows.
/// </summary>
internal override string GetLatestTonerValueTime() {
return 
                    "SELECT FIRST (1) \"value_updated\"" +
"\r\n" +
"              FROM \"DeviceToners\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id " +
"\r\n" +
"              ORDER BY \"value_updated\" DESC";
}
/// <summary>
/// Reads the consumable post-result time; consumables have no table of their own in these timestamp
/// queries.
/// </summary>
internal override string GetConsumablePostResultTime() {
return 
                    "SELECT \"post_consumable_result_time\"" +
"\r\n" +
"              FROM \"DeviceBaseInfo\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id";
}
/// <summary>
/// SELECT * returns every column of the base info row, so the shape of the result follows the table
/// definition rather than this text.
/// </summary>
internal override string GetBaseInfo() {
return 
                    "SELECT * " +
"\r\n" +
"              FROM \"DeviceBaseInfo\" " +
"\r\n" +
"              WHERE \"device_id\" = @device_id";
}
/// <summary>
/// Returns whatever DeviceSql.BuildCertificatesQuery builds from the given string; no
/// Firebird-specific text is added here.
/// </summary>
internal override string FormatQuery(string bm) {
return DeviceQueries2.DeviceSql.BuildCertificatesQuery(bm);
}
/// <summary>
/// Like GetLatestCounterValueTime but ordered by added_time, so it reports when the newest counter
/// row was added rather than when a value last changed.
/// </summary>
internal override string GetLatestCounterAddedTime() {
return 
                    "SELECT FIRST (1) \"added_time\"" +
"\r\n" +
"              FROM \"DeviceCounter\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id " +
"\r\n" +
"              ORDER BY \"added_time\" DESC";
}
/// <summary>
/// Newest added_time among the device's toner rows; no row when the device has none.
/// </summary>
internal override string GetLatestTonerAddedTime() {
return 
                    "SELECT FIRST (1) \"added_time\"" +
"\r\n" +
"              FROM \"DeviceToners\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id " +
"\r\n" +
"              ORDER BY \"added_time\" DESC";
}
/// <summary>
/// Changes only the interface row matching both device and IP address; if the address stored for
/// the device differs, zero rows are updated.
/// </summary>
internal override string GetDomainNameUpdate() {
return 
                    "UPDATE \"DeviceNetworkInterfaces\"" +
"\r\n" +
"              SET \"domain_name\" = @domain_name" +
"\r\n" +
"              WHERE \"device_id\" = @device_id AND \"ip_address\" = @ip_address;";
}
/// <summary>
/// EXECUTE BLOCK runs the three updates as one statement, binding the @ parameters to block inputs
/// that the body reads with a colon prefix. Each update only touches rows whose ip_address still
/// equals the current address. Only the interfaces table also receives sortable_ip. Inputs longer
/// than the declared VARCHAR sizes (64, 254, 254, 32) fail conversion before any update runs.
/// </summary>
internal override string GetIpAddressUpdateBlock() {
return 
                    "EXECUTE BLOCK" +
"\r\n" +
"                (device_id VARCHAR(64) = @device_id,\r\n" +
"                current_ip_address VARCHAR(254) = @current_ip_address,\r\n" +
"                ip_address VARCHAR(254) = @ip_address,\r\n" +
"                sortable_ip VARCHAR(32) = @sortable_ip)" +
"\r\n" +
"              AS" +
"\r\n" +
"              BEGIN" +
"\r\n" +
"                UPDATE \"DeviceNetworkInterfaces\"" +
"\r\n" +
"                SET \"ip_address\" = :ip_address" +
"\r\n" +
"                   ,\"sortable_ip\" = :sortable_ip" +
"\r\n" +
"                WHERE \"device_id\" = :device_id AND \"ip_address\" = :current_ip_address;" +
"\r\n" +
"                " +
"\r\n" +
"                UPDATE \"DeviceConnectionParams\"" +
"\r\n" +
"                SET \"ip_address\" = :ip_address" +
"\r\n" +
"                WHERE \"device_id\" = :device_id AND \"ip_address\" = :current_ip_address;" +
"\r\n" +
"                " +
"\r\n" +
"                UPDATE \"Device\"" +
"\r\n" +
"                SET \"ip_address\" = :ip_address" +
"\r\n" +
"                WHERE \"device_id\" = :device_id AND \"ip_address\" = :current_ip_address;" +
"\r\n" +
"              END;";
}
internal override string GetDeviceIdByIpAddress() {
return 
                    "SELECT \"d\".\"device_id\"" +
"\r\n" +
"              FROM \"Device\" AS \"d\" " +
"\r\n" +
"              WHERE \"is_local_device_agent\" = 1 AND \"registered_to_dordalix\" = 1 AND \"d\".\"ip_address\" = @ipAddress;";
}
/// <summary>
/// Counts only devices whose status equals 12 among those matched by the IN list; the result is a
/// single number, zero when none match.
/// </summary>
internal override string CountDevicesByIds() {
return 
                    "SELECT count(*)" +
"\r\n" +
"                FROM \"Device\"" +
"\r\n" +
"                WHERE \"status\" = 12 AND \"device_id\" IN (@deviceIds)";
}
/// <summary>
/// Single-row upsert keyed on device_id, writing three flags together on each call.
/// </summary>
internal override string GetKslpDeviceInfoUpsert() {
return 
                    "UPDATE OR INSERT INTO \"KslpDeviceInfo\"" +
"\r\n" +
"                (\"device_id\"" +
"\r\n" +
"                ,\"is_authenticated\"" +
"\r\n" +
"                ,\"is_of_supported\"" +
"\r\n" +
"                ,\"is_hy_pas_supported\")" +
"\r\n" +
"            VALUES" +
"\r\n" +
"                (@device_id" +
"\r\n" +
"                ,@is_authenticated" +
"\r\n" +
"                ,@is_of_supported" +
"\r\n" +
"                ,@is_hy_pas_supported)" +
"\r\n" +
"            MATCHING (\"device_id\");";
}
/// <summary>
/// Returns the device's da_version, or no row for an unknown device_id.
/// </summary>
internal override string GetDaVersion() {
return 
                    "SELECT \"da_version\"" +
"\r\n" +
"              FROM \"Device\"" +
"\r\n" +
"              WHERE \"device_id\" = @device_id;";
}
internal override string SetDaVersion() {
return 
                    "UPDATE \"Device\"" +
"\r\n" +
"              SET \"da_version\" = @daVersion" +
"\r\n" +
"              WHERE \"device_id\" = @deviceId";
}
/// <summary>
/// Inner joins drop any log row whose device lacks a base info row, a Device row, or an interface
/// row carrying the device's current ip_address; a device with two such interface rows would appear
/// twice. No filter is applied, so every device's log is returned.
/// </summary>
internal override string GetOfflineLogsWithDetails() {
return 
                    "SELECT \"DeviceOfflineLog\".*, \"serial_number\", \"model_name\", \"Device\".\"ip_address\", \"DeviceNetworkInterfaces\".\"host_name\"" +
"\r\n" +
"FROM \"DeviceOfflineLog\"" +
"\r\n" +
"INNER JOIN \"DeviceBaseInfo\" ON \"DeviceBaseInfo\".\"device_id\" = \"DeviceOfflineLog\".\"device_id\"" +
"\r\n" +
"INNER JOIN \"Device\" ON \"Device\".\"device_id\" = \"DeviceOfflineLog\".\"device_id\"" +
"\r\n" +
"INNER JOIN \"DeviceNetworkInterfaces\" ON \"DeviceNetworkInterfaces\".\"device_id\" = \"DeviceOfflineLog\".\"device_id\" AND \"Device\".\"ip_address\" = \"DeviceNetworkInterfaces\".\"ip_address\"";
}
/// <summary>
/// An entry is open while its online_time is null; more than one open entry for a device returns
/// several ids.
/// </summary>
internal override string GetOpenOfflineLogId() {
return 
                    "SELECT \"id\" FROM \"DeviceOfflineLog\"" +
"\r\n" +
"        WHERE \"device_id\" = @device_id AND \"online_time\" IS NULL";
}
internal override string GetOfflineLogInsert() {
return 
                    "INSERT INTO \"DeviceOfflineLog\"" +
"\r\n" +
"                    (\"device_id\"" +
"\r\n" +
"                    ,\"offline_time\"" +
"\r\n" +
"                    ,\"update_time\"" +
"\r\n" +
"                    ,\"reason\")" +
"\r\n" +
"                VALUES" +
"\r\n" +
"                    (@device_id" +
"\r\n" +
"                    ,@time" +
"\r\n" +
"                    ,@time" +
"\r\n" +
"                    ,@reason)";
}
internal override string GetOfflineLogUpdate() {
return 
                    "UPDATE \"DeviceOfflineLog\"" +
"\r\n" +
"                SET" +
"\r\n" +
"                    \"online_time\" = @time" +
"\r\n" +
"                    ,\"update_time\" = @time" +
"\r\n" +
"                WHERE \"device_id\" = @device_id AND \"online_time\" IS NULL";
}
/// <summary>
/// With no WHERE clause, rows of all devices are ranked together by update_time ascending and only
/// those ranked 101 to 110 are deleted; a log with 100 rows or fewer is left untouched.
/// </summary>
internal override string GetOfflineLogTrimDelete() {
return 
                    "DELETE FROM \"DeviceOfflineLog\"" +
"\r\n" +
"                    ORDER BY \"update_time\" ROWS 101 TO 110";
}
/// <summary>
/// The subquery must yield at most one device_id: a serial number shared by two base info rows
/// raises a singleton-select error, and an unknown one gives null, so no connection row is updated.
/// </summary>
internal override string SetPasswordBySerialNumber() {
return 
                    "UPDATE \"DeviceConnectionParams\" \"dcp\"" +
"\r\n" +
"                SET \"dcp\".\"password\" = @password" +
"\r\n" +
"                WHERE \"dcp\".\"device_id\" = (SELECT \"dbi\".\"device_id\" FROM \"DeviceBaseInfo\" \"dbi\" WHERE \"dbi\".\"serial_number\" = @serial_number);";
}
 /// <summary>
 /// A plain field rather than an override, so it is not part of the provider's overridable query
 /// set and can be reassigned by any code in the assembly.
 /// </summary>
 internal string TempDeviceListQuery = 
                    "SELECT * FROM #TempDeviceList";
}
}
