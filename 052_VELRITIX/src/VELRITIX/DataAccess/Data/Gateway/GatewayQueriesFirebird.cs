/*
 * Holds the Firebird SQL text that the gateway data access runs, as constants with named @
 * parameters that the caller binds. Each name is double-quoted, so it matches the table or column
 * name exactly, and reserved words such as "group", "type" and "password" can be used as column
 * names. The agent statements read and change the Agent table. The device statements reset or list
 * registration flags in Device, or read one device's details, option units, applications, toners,
 * counters, alerts and adaptor parameters by @deviceId.
 */
namespace VELRITIX.DataAccess.Data.Gateway
{
    /// <summary>
    /// The Firebird form of the SQL that GatewayDataAccess runs (quoted names, COALESCE, FIRST,
    /// RETURNING); the same columns and parameters as its SQL Server text. color_mono, kept as text
    /// ('1'/'0') in Firebird, is read as a number, since the converter reads it as a flag.
    /// </summary>
    internal static class GatewayQueriesFirebird
    {
        /// <summary>
        /// COALESCE turns a null user_name, password or description into an empty string, so
        /// readers get '' for those columns; access_code, the modes and both tokens can still come
        /// back null.
        /// </summary>
        internal const string SelectAgents = @"SELECT ""agent_id"", ""device_rest_url"",
            COALESCE(""user_name"", '') AS ""user_name"", COALESCE(""password"", '') AS ""password"", ""access_code"",
            COALESCE(""description"", '') AS ""description"", ""connection_mode"", ""device_registration_mode"",
            ""access_token"", ""refresh_token""
            FROM ""Agent""";

        /// <summary>
        /// RETURNING gives back the agent_internal_id the database made for the new row, so the
        /// caller reads it as the statement's single result instead of running a second query.
        /// </summary>
        internal const string InsertAgent = @"INSERT INTO ""Agent"" (""agent_id"", ""device_rest_url"", ""user_name"", ""password"",
            ""access_code"", ""description"", ""connection_mode"", ""device_registration_mode"", ""access_token"", ""refresh_token"")
            VALUES (@agentId, @deviceRestURL, @userName, @password, @accessCode, @description, @connectionMode,
            @deviceRegistrationMode, @accessToken, @refreshToken)
            RETURNING ""agent_internal_id""";

        /// <summary>
        /// A delete that matches no agent_id changes nothing and raises no error, so deleting the
        /// same agent twice is harmless.
        /// </summary>
        internal const string DeleteAgent = @"DELETE FROM ""Agent"" WHERE ""agent_id"" = @agentId";

        internal const string UpdateAccessToken = @"UPDATE ""Agent"" SET ""access_token"" = @accessToken";

        /// <summary>
        /// Only rows whose dordalix_registration_method is 2 are changed, and they end at 0 and 1;
        /// afterwards SelectRegisteredDeviceIds no longer lists them, because it needs method 2.
        /// </summary>
        internal const string ResetAllRegistrations = @"UPDATE ""Device"" SET ""registered_to_dordalix"" = 0, ""dordalix_registration_method"" = 1
            WHERE ""dordalix_registration_method"" = 2";

        /// <summary>
        /// This is the same reset for one device, applied whatever its current registration method
        /// is.
        /// </summary>
        internal const string ResetDeviceRegistration = @"UPDATE ""Device"" SET ""registered_to_dordalix"" = 0, ""dordalix_registration_method"" = 1
            WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Both conditions must hold, so a device with registered_to_dordalix = 1 but method 1 is
        /// not listed.
        /// </summary>
        internal const string SelectRegisteredDeviceIds = @"SELECT ""device_id"" FROM ""Device""
            WHERE ""registered_to_dordalix"" = 1 AND ""dordalix_registration_method"" = 2";

        /// <summary>
        /// The three INNER JOINs mean a device with no DeviceBaseInfo, DeviceCapability or
        /// DeviceFirmware row returns no row at all. The LEFT JOIN keeps the device and leaves the
        /// dni columns null when no interface matches both its device_id and its current
        /// ip_address.
        /// </summary>
        internal const string SelectDeviceRegistration = @"SELECT dev.""device_id"", dbi.""model_name"", dbi.""base_model_name"", dbi.""serial_number"",
            dni.""ip_address"", dni.""sys_description"", dev.""brand_name"", dev.""oem_brand_name"", dni.""mac_address"", dni.""host_name"",
            dev.""asset_number"", dev.""toner_container_name_black"", dev.""toner_container_name_cyan"", dev.""toner_container_name_magenta"",
            dev.""toner_container_name_yellow"", dev.""toner_container_name_waste"", dev.""print_speed"", dc.""support_duplexer"",
            CAST(dc.""color_mono"" AS SMALLINT) AS ""color_mono"", dev.""subnet_mask"", df.""system_firmware"", df.""scanner_firmware"", df.""fax_firmware_port1"",
            df.""fax_firmware_port2"", df.""panel_firmware"", dni.""nic_firmware"", df.""hypas_emd_firmware"", df.""browser_firmware"",
            df.""engine_firmware"", df.""enhancement_package"", df.""color1_firmware"", df.""color2_firmware"", df.""fax_system_firmware"",
            df.""motor_firmware"", df.""highvolt_firmware"", df.""mailbox3000_firmware"", df.""finisher1000_firmware"",
            df.""finisher3000_mainframe_firmware"", df.""feeder3000_firmware"", df.""sleep_firmware"", df.""panel_optional_language_fw"",
            df.""optional_languages_firmware"", df.""panel_dictionary_firmware"", df.""feeder500_firmware"", df.""finisher3000_middle_firmware"",
            df.""color_table1_for_copy_firmware"", df.""color_table2_for_copy_firmware"", df.""solution_firmware"",
            df.""document_processor_firmware"", df.""feeder500_ex_firmware"", df.""subpanel_firmware"", df.""ocr_firmware"", df.""ecm_firmware"",
            df.""finisher300_inner_firmware"", df.""feeder_common_firmware"", df.""finisher10003000_main_firmware"",
            df.""optional_cassette2_firmware"", df.""optional_cassette3_firmware"", df.""optional_cassette4_firmware""
            FROM ""Device"" dev
            INNER JOIN ""DeviceBaseInfo"" dbi ON dev.""device_id"" = dbi.""device_id""
            INNER JOIN ""DeviceCapability"" dc ON dev.""device_id"" = dc.""device_id""
            INNER JOIN ""DeviceFirmware"" df ON dev.""device_id"" = df.""device_id""
            LEFT JOIN ""DeviceNetworkInterfaces"" dni ON dev.""device_id"" = dni.""device_id"" AND dev.""ip_address"" = dni.""ip_address""
            WHERE dev.""device_id"" = @deviceId";

        internal const string SelectOptionalFunctions = @"SELECT ""device_id"", ""type"", ""status"", ""license_type"", ""remaining_counts"",
            ""expiration_date"", ""is_key_required"", ""is_trial_activation_supported"" FROM ""OptionalFunctions"" WHERE ""device_id"" = @deviceId";

        internal const string SelectDeviceOptionUnits = @"SELECT ""unit_category"", ""unit_name"" FROM ""DeviceOptionUnit""
            WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// A device can have several HyPAS rows, one per application, and gets an empty result when
        /// it has none.
        /// </summary>
        internal const string SelectHyPasApplications = @"SELECT ""device_id"", ""application_id"", ""name"", ""status"", ""category"",
            ""license"", ""license_date"", ""type"", ""version"", ""remaining_trial_counts"", ""expiration_date_of_trial"", ""application_state""
            FROM ""HyPAS"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// FIRST 1 with ORDER BY added_time DESC keeps only the newest toner reading. Because the
        /// join is inner, a device with no readings gives no row.
        /// </summary>
        internal const string SelectLatestToners = @"SELECT FIRST 1 t.""toner_level_black"", t.""toner_level_cyan"", t.""toner_level_magenta"",
            t.""toner_level_yellow"", t.""toner_level_waste"", d.""toner_container_name_black"", d.""toner_container_name_cyan"",
            d.""toner_container_name_magenta"", d.""toner_container_name_yellow"", d.""toner_container_name_waste"", t.""added_time""
            FROM ""Device"" d INNER JOIN ""DeviceToners"" t ON d.""device_id"" = t.""device_id""
            WHERE d.""device_id"" = @deviceId ORDER BY t.""added_time"" DESC";

        /// <summary>
        /// SELECT * makes the columns follow the DeviceCounter table, and the newest row is picked
        /// by the highest id rather than by a time column.
        /// </summary>
        internal const string SelectLatestCounter = @"SELECT FIRST 1 * FROM ""DeviceCounter"" WHERE ""device_id"" = @deviceId ORDER BY ""id"" DESC";

        /// <summary>
        /// "group" must stay quoted because GROUP is a reserved word; is_completed = 0 keeps only
        /// alerts that are still open.
        /// </summary>
        internal const string SelectActiveAlerts = @"SELECT ""severity_level"", ""training_level"", ""group"", ""group_index"", ""location"",
            ""code"", ""description"", ""receive_time"" FROM ""DeviceAlerts"" WHERE ""device_id"" = @deviceId AND ""is_completed"" = 0";

        /// <summary>
        /// Only DeviceBaseInfo is inner-joined, so a device with base info but no connection
        /// parameters, firmware or matching interface still returns a row, with those columns null.
        /// </summary>
        internal const string SelectAdaptorParams = @"SELECT ""DeviceConnectionParams"".*, ""DeviceFirmware"".*,
            ""DeviceNetworkInterfaces"".""ip_address"", ""DeviceBaseInfo"".""serial_number"", ""DeviceBaseInfo"".""model_name"",
            ""DeviceBaseInfo"".""base_model_name"", ""Device"".""brand_name"", ""Device"".""is_local_device_agent"",
            ""DeviceFirmware"".""system_firmware""
            FROM ""Device""
            INNER JOIN ""DeviceBaseInfo"" ON ""Device"".""device_id"" = ""DeviceBaseInfo"".""device_id""
            LEFT JOIN ""DeviceConnectionParams"" ON ""Device"".""device_id"" = ""DeviceConnectionParams"".""device_id""
            LEFT JOIN ""DeviceFirmware"" ON ""Device"".""device_id"" = ""DeviceFirmware"".""device_id""
            LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id""
                AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
            WHERE ""Device"".""device_id"" = @deviceId";
    }
}
