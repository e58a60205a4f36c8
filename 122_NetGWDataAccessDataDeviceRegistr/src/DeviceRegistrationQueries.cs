/*
 * Holds the SQL text for device registration data access: reading a device's stored inventory and
 * child lists, counting registered devices for a task, and tracking registration state, tokens,
 * agent version and errors on the Device row. Every statement takes named parameters. The
 * per-device statements take @device_id, the multi-device ones take a @deviceIds list, and the
 * matching DbParamsHelper builders supply the values. An attempt is marked by stamping
 * registration_attempt_started_at. The status updates and the delete-mark statement clear that
 * stamp, so the count query can tell finished registrations from running ones.
 */
namespace NetGW.DataAccess.Data.DeviceRegistration
{
    /// <summary>
    /// Each property returns a constant verbatim string. The doubled quotes inside it produce the
    /// quoted, case-sensitive identifiers the SQL uses, and the class holds no state.
    /// </summary>
    class DeviceRegistrationQueries
    {
        /// <summary>
        /// The satellite tables are LEFT JOINed, so a device without firmware, network, memory or
        /// functionality rows still returns one row with NULLs there. The starred columns come back
        /// in join order, so same-named columns can repeat. Host name, MAC address, description and
        /// location come from the interface row of the device's current address, where the server's
        /// device writers keep them.
        /// </summary>
        internal string SelectDeviceRegistrationBaseInfo =>
            @"SELECT ""DeviceBaseInfo"".""device_id""
                    ,""serial_number""
                    ,""model_name""
                    ,""base_model_name""
                    ,""asset_number""
                    ,""DeviceNetworkInterfaces"".""host_name""
                    ,""DeviceNetworkInterfaces"".""mac_address""
                    ,""DeviceNetworkInterfaces"".""sys_description"" AS ""description""
                    ,""brand_name""
                    ,""oem_brand_name""
                    ,""DeviceNetworkInterfaces"".""sys_location""
                    ,""print_speed""
                    ,""equipment_id""
                    ,""color_mono""
                    ,""support_duplexer""
                    ,""pnp_id""
                    ,""is_tdrs_device""
                    ,""time_zone""
                    ,""display_language""
                    ,""connection_type""
                    ,""DeviceFirmware"".*
                    ,""DeviceNetwork"".*
                    ,""DeviceMemory"".*
                    ,""DeviceFunctionality"".*
              FROM ""DeviceBaseInfo""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              LEFT JOIN ""DeviceCapability"" ON ""DeviceBaseInfo"".""device_id"" = ""DeviceCapability"".""device_id""
              LEFT JOIN ""DeviceFirmware"" ON ""DeviceBaseInfo"".""device_id"" = ""DeviceFirmware"".""device_id""
              LEFT JOIN ""DeviceNetwork"" ON ""DeviceBaseInfo"".""device_id"" = ""DeviceNetwork"".""device_id""
              LEFT JOIN ""DeviceMemory"" ON ""DeviceBaseInfo"".""device_id"" = ""DeviceMemory"".""device_id""
              LEFT JOIN ""DeviceFunctionality"" ON ""DeviceBaseInfo"".""device_id"" = ""DeviceFunctionality"".""device_id""
              WHERE ""DeviceBaseInfo"".""device_id"" = @device_id;";

        /// <summary>
        /// Returns every column of every matching row, so a device can yield zero or more rows. The
        /// child-table queries that follow have the same shape.
        /// </summary>
        internal string SelectDeviceWifiClients =>
            @"SELECT *
              FROM ""DeviceWiFiClient""
              WHERE ""device_id"" = @device_id;";

        internal string SelectDeviceOptionUnits =>
            @"SELECT *
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// Joins Device with DeviceToners and keeps a single row: ORDER BY added_time DESC puts the
        /// newest toner row first, and FIRST(1) drops the rest. Because the join is INNER, a device
        /// with no toner rows, or an unknown id, yields no row at all rather than NULL capacities.
        /// </summary>
        internal string SelectDeviceToners =>
            @"SELECT FIRST(1) ""t"".""max_capacity_black""
                  ,""t"".""max_capacity_cyan""
                  ,""t"".""max_capacity_magenta""
                  ,""t"".""max_capacity_yellow""
                  ,""d"".""toner_container_name_black""
                  ,""d"".""toner_container_name_cyan""
                  ,""d"".""toner_container_name_magenta""
                  ,""d"".""toner_container_name_yellow""
                  ,""d"".""toner_container_name_waste""
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceToners"" AS ""t"" ON ""d"".""device_id"" = ""t"".""device_id""
              WHERE ""d"".""device_id"" = @device_id
              ORDER BY ""t"".""added_time"" DESC";

        internal string SelectDevicePolicyManagerFunctions =>
            @"SELECT *
              FROM ""PolicyManagerFunction""
              WHERE ""device_id"" = @device_id;";

        internal string SelectDeviceEmulationInfoMsSql =>
            @"SELECT *
              FROM ""DeviceEmulationInfo""
              WHERE ""device_id"" = @device_id;";

        internal string SelectDeviceOptionSerialNumbers =>
            @"SELECT *
              FROM ""OptionSerialNumber""
              WHERE ""device_id"" = @device_id;";

        internal string SelectDeviceRemoteMaintenanceFeatures =>
            @"SELECT *
              FROM ""RemoteMaintenanceFeature""
              WHERE ""device_id"" = @device_id;";

        internal string SelectDeviceUsbDevices =>
            @"SELECT *
              FROM ""UsbDevice""
              WHERE ""device_id"" = @device_id;";

        internal string SelectDeviceDefaultUnits =>
            @"SELECT *
              FROM ""DeviceDefaultUnit""
              WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// COUNT(*) counts every joined row. The IIF yields 1 only when registered_on is later than
        /// the task's start_time and NULL otherwise, and COUNT skips NULLs. An operation matches by
        /// device id when target_type is 0, and by base-info IP address or host name when it is 1.
        /// Join rows are counted, so a device targeted twice by the task counts twice. For example,
        /// a device registered after the start and targeted once by id and once by IP adds 2 to
        /// both columns.
        /// </summary>
        internal string SelectNewlyRegisteredDevicesByTask =>
            @"SELECT COUNT(*) as ""registered_devices"", COUNT(IIF(""Device"".""registered_on"" > ""Tasks"".""start_time"", 1, NULL)) as ""newly_registered_devices""
              FROM ""Device""
              INNER JOIN ""DeviceBaseInfo"" ON ""Device"".""device_id"" = ""DeviceBaseInfo"".""device_id""
              INNER JOIN ""Operations"" ON (""target_type"" = 0 AND ""Operations"".""target"" = ""Device"".""device_id"") OR (""target_type"" = 1 AND ""Operations"".""target"" = ""DeviceBaseInfo"".""ip_address"") OR (""target_type"" = 1 AND ""Operations"".""target"" = ""DeviceBaseInfo"".""host_name"")
              INNER JOIN ""Tasks"" ON ""Tasks"".""task_id"" = ""Operations"".""task_id""
              WHERE ""Operations"".""task_id"" = @taskId AND ""Device"".""registered_to_dordalix"" = 1;";

        internal string SelectPreviouslyRegisteredDevices =>
            @"SELECT COUNT(*)
              FROM ""Device""
              WHERE ""registered_to_dordalix"" = 1 AND ""registered_on"" < 
                  (
                      SELECT ""start_time""
                      FROM ""Tasks""
                      WHERE ""task_id"" = @taskId
                  );";

        internal string SelectDeviceRegistrationStatus =>
            @"SELECT ""device_id""
                    ,""registered_to_dordalix""
                    ,""registration_type""
              FROM ""Device""
              WHERE ""device_id"" = @device_id;";

        internal string SelectRegistrationStatuses =>
            @"SELECT ""device_id""
                    ,""registered_to_dordalix""
                    ,""registration_type""
              FROM ""Device""
              WHERE ""device_id"" IN (@deviceIds)";

        internal string SelectDevicesAgentVersions =>
            @"SELECT ""device_id"", ""device_agent_version""
              FROM ""Device""
              WHERE ""device_id"" IN (@deviceIds)";

        internal string SelectDeviceRegistationInfo =>
            @"SELECT ""device_id""
                    ,""group_name""
                    ,""registered_on""
                    ,""brand_name""
                    ,""connection_type""
              FROM ""Device""
              WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// Unlike UpdateDeviceRegistrationStatus, this also stamps registered_on; the other update
        /// leaves the stored date in place. Both clear registration_attempt_started_at, which ends
        /// the under-registration mark for any outcome, including a failed one that writes
        /// registered_to_dordalix as false.
        /// </summary>
        internal string UpdateDeviceRegistrationStatusForTheFirstTime =>
            @"UPDATE ""Device""
              SET ""registered_to_dordalix"" = @registered_to_dordalix
                 ,""registered_on"" = @registration_date
                 ,""group_name"" = @group_name
                 ,""registration_attempt_started_at"" = NULL
              WHERE ""device_id"" = @device_id;";

        internal string UpdateDeviceRegistrationStatus =>
            @"UPDATE ""Device""
              SET ""registered_to_dordalix"" = @registered_to_dordalix
                 ,""group_name"" = @group_name
                 ,""registration_attempt_started_at"" = NULL
              WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// An unfinished attempt (registered_to_dordalix = 0) only counts while its start is newer than
        /// the bound. That makes a mark left behind by a failed or crashed attempt expire on its
        /// own.
        /// </summary>
        internal string SelectCountOfRegisteredAndUnderRegistrationDevices =>
            @"SELECT COUNT(IIF(""Device"".""registered_to_dordalix"" = 1, 1, NULL)) as ""registered_devices"", COUNT(IIF(""Device"".""registered_to_dordalix"" = 0, 1, NULL)) as ""devices_under_registration""
              FROM ""Device""              
              WHERE ""registered_to_dordalix"" = 1 OR (""registered_to_dordalix"" = 0 AND ""registration_attempt_started_at"" > @registration_time_valid_bound);";

        /// <summary>
        /// Stamps the start time that SelectCountOfRegisteredAndUnderRegistrationDevices compares
        /// with its bound. Nothing else changes, so the row counts as under registration only while
        /// registered_to_dordalix is 0.
        /// </summary>
        internal string MarkDeviceUnderRegistration =>
            @"UPDATE ""Device""
              SET ""registration_attempt_started_at"" = @registration_attempt_started_at
              WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// Clears only the attempt mark and leaves registered_to_dordalix and group_name untouched.
        /// Once the mark is NULL, the row drops out of the under-registration count, because a &gt;
        /// comparison with NULL is never true.
        /// </summary>
        internal string DeleteDeviceUnderRegistrationMark =>
            @"UPDATE ""Device""
              SET ""registration_attempt_started_at"" = NULL
              WHERE ""device_id"" = @device_id;";

        internal string SelectAuthenticationTokens =>
            @"SELECT ""access_token"", ""refresh_token""
              FROM ""Device""
              WHERE ""device_id"" = @device_id;";

        internal string UpdateAuthenticationTokens =>
            @"UPDATE ""Device""
              SET ""access_token"" = @access_token
                 ,""refresh_token"" = @refresh_token
              WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// Reads is_monitor_mode_supported together with the agent version from the same row. An
        /// unknown id yields no row.
        /// </summary>
        internal string SelectDeviceAgentVersion =>
            @"SELECT ""device_agent_version"", ""is_monitor_mode_supported""
              FROM ""Device""
              WHERE ""device_id"" = @device_id;";

        internal string UpdateDeviceRegistrationError =>
            @"UPDATE ""Device""
              SET ""registration_error"" = @registration_error
              WHERE ""device_id"" = @device_id;";
    }
}
