/*
 * Supplies the Firebird SQL text for device features, alert and posting times, network addresses
 * and the device offline log. Most members return a fixed command string, with @ placeholders for
 * the values a caller binds. Several child tables have an Insert paired with a Delete keyed on
 * device_id, so a caller can clear a device's rows and then insert the current set. The
 * offline-log members open a row when a device goes offline, close open rows when it returns, and
 * trim old rows.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Device.Query
{
	/// <summary>
	/// A Query Class for Firebird
	/// </summary>
	internal sealed partial class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
	{
		/// <summary>
		/// A writable instance field rather than an override, so code inside the assembly can
		/// reassign the text.
		/// </summary>
		internal string SelectDeviceListTempTable = "SELECT * FROM #TempDeviceList";

		/// <summary>
		/// UPDATE OR INSERT with MATCHING on device_id updates the row for that device if one
		/// exists and inserts it otherwise, so repeat calls for the same device overwrite its
		/// values rather than adding a row.
		/// </summary>
		internal override string InsertOrUpdateDeviceFunctionality
		{
			get
			{
				return @"UPDATE OR INSERT INTO ""DeviceFunctionality""
                  (""device_id""
                  ,""fiery_name""
                  ,""fiery_absolute_name""
                  ,""hypas_api_version""
                  ,""hypas_max_apps""
                  ,""hypas_max_apps_for_mobile"")
              VALUES
                  (@device_id
                  ,@fiery_name
                  ,@fiery_absolute_name
                  ,@hypas_api_version
                  ,@hypas_max_apps
                  ,@hypas_max_apps_for_mobile)
              MATCHING (""device_id"");";
			}
		}
		/// <summary>
		/// The statement adds one row per call and does not look for an existing row.
		/// DeleteDevicePolicyManagerFunctions removes every row for the device, which lets a caller
		/// replace the whole set. The same Insert/Delete pairing holds for emulation info, option
		/// serial numbers, remote maintenance features, USB devices and default units below.
		/// </summary>
		internal override string InsertDevicePolicyManagerFunction
		{
			get
			{
				return @"INSERT INTO ""PolicyManagerFunction""
                  (""device_id""
                  ,""function_type"")
              VALUES
                  (@device_id
                  ,@function_type);";
			}
		}
		internal override string DeleteDevicePolicyManagerFunctions
		{
			get
			{
				return @"DELETE FROM ""PolicyManagerFunction""
              WHERE ""device_id"" = @device_id;";
			}
		}
		internal override string InsertDeviceEmulationInfo
		{
			get
			{
				return @"INSERT INTO ""DeviceEmulationInfo""
                  (""device_id""
                  ,""name""
                  ,""emulation_number"")
              VALUES
                  (@device_id
                  ,@name
                  ,@emulation_number);";
			}
		}
		internal override string DeleteDeviceEmulationInfo
		{
			get
			{
				return @"DELETE FROM ""DeviceEmulationInfo""
              WHERE ""device_id"" = @device_id;";
			}
		}
		internal override string InsertDeviceOptionSerialNumber
		{
			get
			{
				return @"INSERT INTO ""OptionSerialNumber""
                  (""device_id""
                  ,""type""
                  ,""serial_number"")
              VALUES
                  (@device_id
                  ,@type
                  ,@serial_number);";
			}
		}
		internal override string DeleteDeviceOptionSerialNumbers
		{
			get
			{
				return @"DELETE FROM ""OptionSerialNumber""
              WHERE ""device_id"" = @device_id;";
			}
		}
		internal override string InsertDeviceRemoteMaintenanceFeature
		{
			get
			{
				return @"INSERT INTO ""RemoteMaintenanceFeature""
                  (""device_id""
                  ,""feature_type"")
              VALUES
                  (@device_id
                  ,@feature_type);";
			}
		}
		internal override string DeleteDeviceRemoteMaintenanceFeatures
		{
			get
			{
				return @"DELETE FROM ""RemoteMaintenanceFeature""
              WHERE ""device_id"" = @device_id;";
			}
		}
		internal override string InsertDeviceUsbDevices
		{
			get
			{
				return @"INSERT INTO ""UsbDevice""
                  (""device_id""
                  ,""usb_device_type"")
              VALUES
                  (@device_id
                  ,@usb_device_type);";
			}
		}
		internal override string DeleteDeviceUsbDevices
		{
			get
			{
				return @"DELETE FROM ""UsbDevice""
              WHERE ""device_id"" = @device_id;";
			}
		}
		internal override string InsertDeviceDefaultUnit
		{
			get
			{
				return @"INSERT INTO ""DeviceDefaultUnit""
                  (""device_id""
                  ,""unit_type""
                  ,""serial_number"")
              VALUES
                  (@device_id
                  ,@unit_type
                  ,@serial_number);";
			}
		}
		internal override string DeleteDeviceDefaultUnits
		{
			get
			{
				return @"DELETE FROM ""DeviceDefaultUnit""
              WHERE ""device_id"" = @device_id;";
			}
		}
		internal override string GetAmountNewlyPolledAlerts
		{
			get
			{
				return @"SELECT COUNT(""device_id"") AS ""amount""
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND (""receive_time"" > @last_posting_time OR ""end_time"" > @last_posting_time)";
			}
		}
		/// <summary>
		/// Returns an empty result when the device has no DeviceBaseInfo row.
		/// </summary>
		internal override string GetLastAlertPostingTimeOfCurrentDevice
		{
			get
			{
				return @"SELECT ""post_alerts_result_time""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id";
			}
		}
		/// <summary>
		/// FIRST (1) with a descending sort returns the newest "value_updated" for the device. A
		/// device with no counter rows gives an empty result, not a row holding NULL.
		/// </summary>
		internal override string GetLastCountersValueChangedOfCurrentDevice
		{
			get
			{
				return @"SELECT FIRST (1) ""value_updated""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id 
              ORDER BY ""value_updated"" DESC";
			}
		}
		/// <summary>
		/// A caller can compare this stored posting time with the newest change time above to see
		/// whether counters changed after the last post.
		/// </summary>
		internal override string GetLastCountersPostingTimeOfCurrentDevice
		{
			get
			{
				return @"SELECT ""post_counter_result_time""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id";
			}
		}
		internal override string GetLastConsumablesValueChangedOfCurrentDevice
		{
			get
			{
				return @"SELECT FIRST (1) ""value_updated""
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id 
              ORDER BY ""value_updated"" DESC";
			}
		}
		internal override string GetLastConsumablesPostingTimeOfCurrentDevice
		{
			get
			{
				return @"SELECT ""post_consumable_result_time""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id";
			}
		}
		internal override string SelectOnlyDeviceBaseInfo
		{
			get
			{
				return @"SELECT * 
              FROM ""DeviceBaseInfo"" 
              WHERE ""device_id"" = @device_id";
			}
		}
		/// <summary>
		/// The only member here that delegates: the SQL is built by the shared Queries helper from
		/// the parameter-name list the caller passes in.
		/// </summary>
		internal override string SelectEnrolledCertificatesExpires(string deviceIdsParams)
		{
			return VELRITIX.DataAccess.Data.Device.Query.Queries.SelectEnrolledCertificatesExpires(deviceIdsParams);
		}
		/// <summary>
		/// Sorts on "added_time", when a row was added, rather than on "value_updated", its last
		/// change.
		/// </summary>
		internal override string GetLastCountersValueAddedOfCurrentDevice
		{
			get
			{
				return @"SELECT FIRST (1) ""added_time""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id 
              ORDER BY ""added_time"" DESC";
			}
		}
		internal override string GetLastConsumablesValueAddedOfCurrentDevice
		{
			get
			{
				return @"SELECT FIRST (1) ""added_time""
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id 
              ORDER BY ""added_time"" DESC";
			}
		}
		internal override string UpdateDeviceDomainName
		{
			get
			{
				return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""domain_name"" = @domain_name
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
			}
		}
		/// <summary>
		/// EXECUTE BLOCK binds the @ parameters to block inputs, referenced inside as :name, and
		/// runs three updates in one statement. Each update filters its own table on the old
		/// address, so a table whose row already holds another address is left as it is. Example:
		/// moving from old address A to new address B rewrites only those rows in the three tables
		/// that still hold A. Only the interface table also receives "sortable_ip".
		/// </summary>
		internal override string UpdateDeviceIpAddress
		{
			get
			{
				return @"EXECUTE BLOCK
                (device_id VARCHAR(64) = @device_id,
                current_ip_address VARCHAR(254) = @current_ip_address,
                ip_address VARCHAR(254) = @ip_address,
                sortable_ip VARCHAR(32) = @sortable_ip)
              AS
              BEGIN
                UPDATE ""DeviceNetworkInterfaces""
                SET ""ip_address"" = :ip_address
                   ,""sortable_ip"" = :sortable_ip
                WHERE ""device_id"" = :device_id AND ""ip_address"" = :current_ip_address;
                
                UPDATE ""DeviceConnectionParams""
                SET ""ip_address"" = :ip_address
                WHERE ""device_id"" = :device_id AND ""ip_address"" = :current_ip_address;
                
                UPDATE ""Device""
                SET ""ip_address"" = :ip_address
                WHERE ""device_id"" = :device_id AND ""ip_address"" = :current_ip_address;
              END;";
			}
		}
		internal override string GetRegisteredUsbDeviceIdsByAddress 
		{
			get
			{
				return @"SELECT ""d"".""device_id""
              FROM ""Device"" AS ""d"" 
              WHERE ""is_local_device_agent"" = 1 AND ""registered_to_dordalix"" = 1 AND ""d"".""ip_address"" = @ipAddress;";
			}
		}
		internal override string CountNotConnectedDevices
		{
			get
			{
				return @"SELECT count(*)
                FROM ""Device""
                WHERE ""status"" = 12 AND ""device_id"" IN (@deviceIds)";
			}
		}
		/// <summary>
		/// Upserts on device_id like InsertOrUpdateDeviceFunctionality, keeping one KslpDeviceInfo
		/// row per device.
		/// </summary>
		internal override string InsertOrUpdateKslpDevice
		{
			get
			{
				return @"UPDATE OR INSERT INTO ""KslpDeviceInfo""
                (""device_id""
                ,""is_authenticated""
                ,""is_of_supported""
                ,""is_hy_pas_supported"")
            VALUES
                (@device_id
                ,@is_authenticated
                ,@is_of_supported
                ,@is_hy_pas_supported)
            MATCHING (""device_id"");";
			}
		}
		internal override string SelectDeviceAgentVersion
		{
			get
			{
				return @"SELECT ""da_version""
              FROM ""Device""
              WHERE ""device_id"" = @device_id;";
			}
		}
		internal override string UpdateDeviceAgentVersion
		{
			get
			{
				return @"UPDATE ""Device""
              SET ""da_version"" = @daVersion
              WHERE ""device_id"" = @deviceId";
			}
		}
		/// <summary>
		/// Returns log rows for all devices, since there is no WHERE. The inner joins drop a log
		/// row unless the device has a base-info row, a Device row and an interface whose address
		/// equals the device's current address. Each matching interface row yields one result row.
		/// </summary>
		internal override string SelectDeviceOfflineLog
		{
			get
			{
				return @"SELECT ""DeviceOfflineLog"".*, ""serial_number"", ""model_name"", ""Device"".""ip_address"", ""DeviceNetworkInterfaces"".""host_name""
FROM ""DeviceOfflineLog""
INNER JOIN ""DeviceBaseInfo"" ON ""DeviceBaseInfo"".""device_id"" = ""DeviceOfflineLog"".""device_id""
INNER JOIN ""Device"" ON ""Device"".""device_id"" = ""DeviceOfflineLog"".""device_id""
INNER JOIN ""DeviceNetworkInterfaces"" ON ""DeviceNetworkInterfaces"".""device_id"" = ""DeviceOfflineLog"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""";
			}
		}
		/// <summary>
		/// Returns the ids of the device's open offline periods; an empty result means none is
		/// open.
		/// </summary>
		internal override string SelectDeviceOfflineLogForDevice
		{
			get
			{
				return @"SELECT ""id"" FROM ""DeviceOfflineLog""
        WHERE ""device_id"" = @device_id AND ""online_time"" IS NULL";
			}
		}
		internal override string InsertDeviceOfflineLog
		{
			get
			{
				return @"INSERT INTO ""DeviceOfflineLog""
                    (""device_id""
                    ,""offline_time""
                    ,""update_time""
                    ,""reason"")
                VALUES
                    (@device_id
                    ,@time
                    ,@time
                    ,@reason)";
			}
		}
		/// <summary>
		/// If a device has several open rows, all of them close with the same time.
		/// </summary>
		internal override string UpdateDeviceOfflineLog
		{
			get
			{
				// The WHERE matches only the device's open log rows, where "online_time" IS NULL.
				// Closed offline periods keep their online and update times.
				return @"UPDATE ""DeviceOfflineLog""
                SET
                    ""online_time"" = @time
                    ,""update_time"" = @time
                WHERE ""device_id"" = @device_id AND ""online_time"" IS NULL";
			}
		}
		/// <summary>
		/// There is no WHERE, so the trim counts rows across all devices together, not per device.
		/// </summary>
		internal override string DeleteDeviceOfflineLog
		{
			get
			{
				// Firebird's ROWS m TO n is 1-based and inclusive, so this removes at most 10
				// rows: the 101st to 110th in descending "update_time" order. With 105 rows, rows
				// 101 to 105 go and 100 stay. With 100 or fewer rows, nothing is deleted.
				return @"DELETE FROM ""DeviceOfflineLog""
                    ORDER BY ""update_time"" DESC ROWS 101 TO 110";
			}
		}
		/// <summary>
		/// The subquery maps a serial number to a device_id, and every connection-parameter row for
		/// that device gets the new password. With no matching serial, the comparison is against
		/// NULL and nothing is updated. If more than one base-info row shares the serial, Firebird
		/// rejects the singleton subquery with an error.
		/// </summary>
		internal override string UpdateDevicePasswords
		{
			get
			{
				return @"UPDATE ""DeviceConnectionParams"" ""dcp""
                SET ""dcp"".""password"" = @password
                WHERE ""dcp"".""device_id"" = (SELECT ""dbi"".""device_id"" FROM ""DeviceBaseInfo"" ""dbi"" WHERE ""dbi"".""serial_number"" = @serial_number);";
			}
		}
	}
}
