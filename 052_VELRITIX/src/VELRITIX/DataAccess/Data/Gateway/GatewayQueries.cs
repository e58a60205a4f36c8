/*
 * Holds the SQL text for the gateway data layer as string constants: agent rows in the Agent
 * table, and per-device reads across Device and its detail tables. Values enter only through named
 * placeholders, and their names match the parameters that DbParamGatewayHelper builds. Every
 * device read filters on a single @deviceId. The two Dordalix reset statements and the
 * registered-id select work as a pair over the registration method column, since resetting moves
 * rows out of what the select returns.
 */
namespace VELRITIX.DataAccess.Data.Gateway
{
    public class GatewayQueries
    {
        /// <summary>
        /// Reads every agent with no filter. ISNULL turns a missing user name, password or
        /// description into an empty string, while access_code and both tokens can still come back
        /// NULL. The selected columns line up with the properties of AgentSettingsInfo.
        /// </summary>
        internal const string SelectAllAgents = @"SELECT
	                                [agent_id] ,
	                                [device_rest_url],
	                                ISNULL([user_name],'') as [user_name],
	                                ISNULL([password],'') as [password],
	                                [access_code],
	                                ISNULL([description],'') as [description],
	                                [connection_mode],
	                                [device_registration_mode],
                                    [access_token],
                                    [refresh_token]
                                FROM
                                Agent";

        /// <summary>
        /// Matches on the external agent_id, not agent_internal_id, and takes its value from
        /// CreateAgentIdParameters. An id with no matching row simply deletes nothing.
        /// </summary>
        internal const string DeleteAgent = "DELETE FROM Agent where agent_id=@agentId";

        /// <summary>
        /// Column order and placeholder names follow CreateAgentParameters. The OUTPUT clause makes
        /// the insert return one row holding the agent_internal_id the database generated, so the
        /// new internal id can be read back from the statement's result.
        /// </summary>
        internal const string InsertAgent = @"INSERT INTO Agent
                                (
	                                [agent_id] ,
	                                [device_rest_url],
	                                [user_name],
	                                [password],
	                                [access_code],
	                                [description],
	                                [connection_mode],
	                                [device_registration_mode],
                                    [access_token],
                                    [refresh_token]
                                )
                                OUTPUT INSERTED.agent_internal_id
                                VALUES
                                (
                                    @agentId,
                                    @deviceRestURL,
                                    @userName,
                                    @password,
                                    @accessCode,
                                    @description,
                                    @connectionMode,
                                    @deviceRegistrationMode,
                                    @accessToken,
                                    @refreshToken
                                )";
        internal const string UpdateAgentAccessToken = @"UPDATE Agent 
                                                     SET access_token = @accessToken";

        /// <summary>
        /// Only devices with registration method 2 are touched; they become unregistered and are
        /// moved to method 1, so the same rows drop out of SelectDordalixRegisteredDeviceIds afterwards.
        /// </summary>
        internal const string ResetAllDordalixRegistrations = @"UPDATE DEVICE 
                                                                    SET registered_to_dordalix = 0,dordalix_registration_method=1 where dordalix_registration_method=2";

        /// <summary>
        /// Resets one device whatever its current method, so a device registered by any method ends
        /// up unregistered with method 1. The bulk reset above differs by touching only method 2.
        /// </summary>
        internal const string ResetDeviceDordalixRegistration = @"UPDATE DEVICE 
                                                                    SET registered_to_dordalix = 0,dordalix_registration_method=1 where device_id=@deviceId";

        /// <summary>
        /// Gathers one device's identity, network, capability and firmware details into one row.
        /// Because of the three INNER JOINs, a device missing its DeviceBaseInfo, DeviceCapability
        /// or DeviceFirmware row yields no row at all. The network interface is joined on both
        /// device_id and the device's current ip_address, so only the interface holding that
        /// address contributes. If no interface has that address, the row is still returned with
        /// NULL network columns.
        /// </summary>
        public const string _selectDeviceRegistrationInformation = @"
SELECT 
                    dev.device_id,--0 device id
                    dbi.model_name, --1
                    dbi.base_model_name,--2
                    dbi.serial_number, --3
                    dni.ip_address, --4
                    dni.sys_description,--5 description
				    dev.brand_name,--6 vendor
				    dev.oem_brand_name,--7
				    dni.mac_address,--8 mac adr
				    dni.host_name,--9 hostname
				    dev.asset_number,--10 assetnumber
				    dev.toner_container_name_black,--11
				    dev.toner_container_name_cyan,--12
				    dev.toner_container_name_magenta,--13
				    dev.toner_container_name_yellow,--14
                    dev.toner_container_name_waste,--14
				    dev.print_speed,--15 print spd
                    dc.support_duplexer,--16 duplex support
                    dc.color_mono,--17 color support
				    dev.subnet_mask,--18
                    df.system_firmware,--19
                    df.scanner_firmware,--20
                    df.fax_firmware_port1,--21
                    df.fax_firmware_port2,--22
                    df.panel_firmware,--23
                    dni.nic_firmware,--24
                    df.hypas_emd_firmware,--25
                    df.browser_firmware,--26
                    df.engine_firmware,--27
                    df.enhancement_package,--28
                    df.color1_firmware,--29
                    df.color2_firmware,--30
                    df.fax_system_firmware,--31
                    df.motor_firmware,--32
                    df.highvolt_firmware,--33
                    df.mailbox3000_firmware,--34
                    df.finisher1000_firmware,--35
                    df.finisher3000_mainframe_firmware,--36
                    df.feeder3000_firmware,--37
                    df.sleep_firmware,--38
                    df.panel_optional_language_fw,--39
                    df.optional_languages_firmware,--40
                    df.panel_dictionary_firmware,--41
                    df.feeder500_firmware,--42
                    df.finisher3000_middle_firmware,--43
                    df.color_table1_for_copy_firmware,--44
                    df.color_table2_for_copy_firmware,--45
                    df.solution_firmware,--46
                    df.document_processor_firmware,--47
                    df.feeder500_ex_firmware,--48
                    df.subpanel_firmware,--49
                    df.ocr_firmware,--50
                    df.ecm_firmware,--51
                    df.finisher300_inner_firmware,--52
                    df.feeder_common_firmware,--53
                    df.finisher10003000_main_firmware,--54
                    df.optional_cassette2_firmware,--55
                    df.optional_cassette3_firmware,--56
                    df.optional_cassette4_firmware--57

             FROM 
                [Device] dev
                INNER JOIN [DeviceBaseInfo] dbi ON dev.device_id=dbi.device_id
				INNER JOIN [DeviceCapability] dc ON dev.device_id=dc.device_id
				INNER JOIN [DeviceFirmware] df ON dev.device_id=df.device_id
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""dev"".""device_id"" = ""dni"".""device_id"" AND ""dev"".""ip_address"" = ""dni"".""ip_address""
			 --LEFT JOIN [Hypas] hy ON dev.device_id = hy.device_id

			 --LEFT JOIN [DeviceMediaInput] dmi ON dev.device_id = dmi.device_id
			 --LEFT JOIN [DeviceMemory] dmem ON dev.device_id = dmem.device_id
             WHERE 
                dev.device_id = @deviceId;";

        /// <summary>
        /// Builds the connection parameters for one device. Only DeviceBaseInfo is required.
        /// DeviceConnectionParams, DeviceFirmware and the network interface are LEFT JOINs, so a
        /// device lacking them still returns a row with those columns NULL. As in the query above,
        /// the joined interface is the one whose ip_address equals the device's current address.
        /// </summary>
        public const string _getAdaptorParams = @"SELECT [DeviceConnectionParams].*, [DeviceFirmware].*,
                        [DeviceNetworkInterfaces].[ip_address], 
                        [DeviceBaseInfo].[serial_number],
                        [DeviceBaseInfo].[model_name],
                        [DeviceBaseInfo].[base_model_name],
                        [Device].[brand_name],
                        [Device].is_local_device_agent,
                        [DeviceFirmware].[system_firmware]
                    FROM [Device] 
                        INNER JOIN [DeviceBaseInfo]
                    ON [Device].[device_id] = [DeviceBaseInfo].[device_id]
                        LEFT JOIN [DeviceConnectionParams]
                    ON [Device].[device_id] = [DeviceConnectionParams].[device_id]
                        LEFT JOIN [DeviceFirmware]
                    ON [Device].[device_id] = [DeviceFirmware].[device_id]
                         LEFT JOIN ""DeviceNetworkInterfaces""
                    ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
                        WHERE [Device].[device_id]=@deviceId";

        /// <summary>
        /// Returns at most one row: the toner reading with the newest added_time, together with the
        /// container names held on Device. Because of the INNER JOIN, a device with no DeviceToners
        /// rows gives an empty result.
        /// </summary>
        internal const string SelectLatestToners = @"SELECT
                TOP(1) 
	            t.toner_level_black,
	            t.toner_level_cyan,
	            t.toner_level_magenta,
	            t.toner_level_yellow,
                t.toner_level_waste,
	            d.toner_container_name_black, 
	            d.toner_container_name_cyan, 
	            d.toner_container_name_magenta, 
	            d.toner_container_name_yellow,
                d.toner_container_name_waste,
                t.added_time 
            FROM [Device] [d] 
                INNER JOIN [DeviceToners] [t]
                ON [d].[device_id] = [t].[device_id]
            WHERE d.device_id = @deviceId
            ORDER BY t.added_time DESC";

        /// <summary>
        /// Takes the counter row with the highest id for the device rather than the one with the
        /// newest time. The result is empty when the device has no counter rows.
        /// </summary>
        internal const string SelectLatestCounter = @"SELECT TOP(1) * FROM [DeviceCounter] WHERE [device_id]=@deviceId ORDER BY [id] DESC";

        /// <summary>
        /// Only alerts whose is_completed flag is 0 count as active, and device_id itself is not
        /// among the returned columns.
        /// </summary>
        internal const string SelectActiveAlerts = @"
            SELECT 
                [severity_level]
                ,[training_level]
                ,[group]
                ,[group_index]
                ,[location]
                ,[code]
                ,[description]
                ,[receive_time] 
            FROM [DeviceAlerts]
            WHERE 
                device_id=@deviceId AND
                [is_completed] = 0";

        /// <summary>
        /// Returns all optional-function rows of the device with their license, remaining-count and
        /// expiry details, possibly none.
        /// </summary>
        internal const string SelectOptionalFunctions = @"SELECT [device_id]
                  ,[type]
                  ,[status]
                  ,[license_type]
                  ,[remaining_counts]
                  ,[expiration_date]
                  ,[is_key_required]
                  ,[is_trial_activation_supported]
              FROM [OptionalFunctions]
              WHERE [device_id] = @deviceId";

        /// <summary>
        /// Lists the device's option units as category and name pairs, which may be several rows or
        /// none.
        /// </summary>
        internal const string SelectDeviceOptionUnits = @"SELECT [unit_category]
                  ,[unit_name]
              FROM [DeviceOptionUnit]
              WHERE [device_id] = @deviceId";

        /// <summary>
        /// Returns every HyPAS application row recorded for the device, with its license, trial and
        /// state details.
        /// </summary>
        internal const string SelectHyPasApplications = @"SELECT [device_id]
                  ,[application_id]
                  ,[name]
                  ,[status]
                  ,[category]
                  ,[license]
                  ,[license_date]
                  ,[type]
                  ,[version]
                  ,[remaining_trial_counts]
                  ,[expiration_date_of_trial]
                  ,[application_state]
              FROM [HyPAS]
              WHERE [device_id] = @deviceId";

        /// <summary>
        /// Counterpart of ResetAllDordalixRegistrations: lists devices registered by method 2 only.
        /// </summary>
        internal const string SelectDordalixRegisteredDeviceIds = @"SELECT device_id from Device where registered_to_dordalix='true' and dordalix_registration_method=2";
    }
}
