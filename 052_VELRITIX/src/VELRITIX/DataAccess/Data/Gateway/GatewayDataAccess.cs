/*
 * Reads and writes the gateway's agent settings and device snapshot data in a relational store
 * that is either Firebird or SQL Server. Every public method follows the same path: it opens a
 * fresh controller from DatabaseFactory with the inherited Settings and ConnectionString, builds
 * parameters through DbParamGatewayHelper, picks the statement text through Sql, runs it, and
 * hands the rows to a GatewayConverter reader. Nothing is cached between calls, and each
 * controller lives only inside one using block, so the methods can be called in any order. The
 * registration-status methods and GetOBROVIKRegisteredDevices work on the same two Device columns,
 * so a reset removes devices from that query's result.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DeviceRegistration.Models;
using VELRITIX.DataAccess.Data.Gateway.Converter;
using VELRITIX.DataAccess.Data.Gateway.Helper;
using VELRITIX.DataAccess.Data.Gateway.Model;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
using VELRITIX.Utility.DomainModel.Gateway;
using DeviceConsumables = VELRITIX.Utility.DomainModel.Device.DeviceConsumables;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VELRITIX.DataAccess.Data.Gateway
{
    /// <summary>
    ///     OBROVIK Gateway data access.
    /// </summary>
    /// <seealso cref="IGatewayDataAccess" />
    public class GatewayDataAccess : BaseDataAccess, IGatewayDataAccess
    {
        private const string AlertStatusIdentifierResource = "VELRITIX.Utility.DomainModel.Alerts.AlertStatusIdentifier.xml";

        #region Constructor
        /// <summary>
        /// OBROVIK Gatway constructor.
        /// </summary>
        public GatewayDataAccess()
        { }
        #endregion Constructor

        /// <summary>
        /// The Firebird form of a statement on a Firebird database, else its SQL Server text.
        /// </summary>
        private string Sql(string firebird, string msSql)
        {
            // The choice is made again on every call from Settings. Both branches share the same
            // GatewayConverter reader and the same parameter array, so both texts must return the
            // same columns in the same order and use the same parameter names.
            return DatabaseFactory.IsFirebird(Settings) ? firebird : msSql;
        }

        #region AGENT SETTINGS
        /// <summary>
        ///  Get agent settings information.
        /// </summary>
        /// <returns>Agent settings info.</returns>
        public AgentSettingsInfo GetAgentSettings()
        {
            // A new controller is created and disposed for every call. The using block closes it
            // before the method returns, including when Select throws.
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // On SQL Server, ISNULL turns a missing user name, password or description into an
                // empty string, so the reader gets text rather than DBNull for those three
                // columns. The other columns can still come back null.
                var sql = Sql(GatewayQueriesFirebird.SelectAgents, @"SELECT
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
                                Agent");

                // The query has no WHERE clause, so when Agent holds several rows,
                // ReadAgentSettings decides which one the returned object reflects.
                return ctr.Select(sql, GatewayConverter.ReadAgentSettings);
            }
        }

        /// <summary>
        ///  Create a new agent.
        /// </summary>
        /// <param name="request">Create agent request.</param>
        /// <returns>Internal id of the inserted agent.</returns>
        public int CreateAgent(CreateAgent request)
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The parameter names built here must match the @ names in the INSERT text below,
                // from @agentId through @refreshToken.
                IDbDataParameter[] paramArray = DbParamGatewayHelper.CreateAgentParameters(ctr, request).ToArray();

                // On SQL Server the OUTPUT INSERTED clause makes the INSERT return the generated
                // agent_internal_id as a one-column result, which ExecuteScalar reads.
                var sql = Sql(GatewayQueriesFirebird.InsertAgent, @"INSERT INTO Agent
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
                                )");

                // The cast unboxes the scalar, so it throws if the driver returns a type other
                // than Int32 or no value at all; it never falls back to a default id.
                return (int)ctr.ExecuteScalar(sql, paramArray);
            }
        }

        /// <summary>
        ///  Delete a agent.
        /// </summary>
        /// <param name="agentId">Agent id to delete.</param>
        /// <returns>Is agent deleted.</returns>
        public bool DeleteAgent(string agentId)
        {
            try
            {
                var rowsAffected = -1;
                using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var dbParams = DbParamGatewayHelper.CreateAgentIdParameters(ctr, agentId);
                    var deleteStatement = Sql(GatewayQueriesFirebird.DeleteAgent, @"DELETE FROM Agent where agent_id=@agentId");
                    rowsAffected = ctr.ExecuteNonQuery(deleteStatement, dbParams);
                }

                // This is true only when at least one row matched agent_id, so deleting an id that
                // does not exist returns false rather than raising an error. Database errors reach
                // the caller unchanged.
                return (rowsAffected > 0);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        ///  Update the access token of the agent.
        /// </summary>
        /// <param name="accessToken">New access token.</param>
        /// <returns>NUMBER OF ROWS AFFECTED.</returns>
        public int UpdateAccessToken(string accessToken)
        {
            int result;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // This builds the @accessToken parameter that the UPDATE below expects.
                IDbDataParameter[] paramArray = DbParamGatewayHelper.CreateAccessTokenParameters(ctr, accessToken).ToArray();

                // The SQL Server text has no WHERE clause, so the new token is written to every
                // Agent row, and the returned count equals the number of agent rows.
                var sql = Sql(GatewayQueriesFirebird.UpdateAccessToken, @"UPDATE Agent 
                                                     SET access_token = @accessToken");

                result = ctr.ExecuteNonQuery(sql, paramArray);
            }
            return result;
        }

        /// <summary>
        /// Resets every device whose dordalix_registration_method is 2: registered_to_dordalix
        /// becomes 0 and the method becomes 1. It returns the number of rows changed. Because
        /// GetOBROVIKRegisteredDevices filters on method 2, each device reset here drops out of
        /// that list. A second call returns 0 unless other code sets method 2 again in between.
        /// </summary>
        public int UpdateDeviceRegistrationStatus()
        {
            int result;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var sql = Sql(GatewayQueriesFirebird.ResetAllRegistrations, @"UPDATE DEVICE 
                                                                    SET registered_to_dordalix = 0,dordalix_registration_method=1 where dordalix_registration_method=2");

                result = ctr.ExecuteNonQuery(sql);
            }
            return result;
        }

        /// <summary>
        /// Performs the same reset as UpdateDeviceRegistrationStatus, but for one device_id and
        /// regardless of its current method, so a device already on method 1 is also marked
        /// unregistered. It returns 0 when no device has that id.
        /// </summary>
        public int UpdateSpecificDeviceRegistrationStatus(string deviceId)
        {
            int result;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // CreateDeviceIdParameters yields the @deviceId parameter that this statement and
                // the device queries below all filter on.
                IDbDataParameter[] paramDeviceId = DbParamGatewayHelper.CreateDeviceIdParameters(ctr, deviceId);
                var sql = Sql(GatewayQueriesFirebird.ResetDeviceRegistration, @"UPDATE DEVICE 
                                                                    SET registered_to_dordalix = 0,dordalix_registration_method=1 where device_id=@deviceId");

                result = ctr.ExecuteNonQuery(sql, paramDeviceId);
            }
            return result;
        }


        public List<string> GetOBROVIKRegisteredDevices()
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // This returns the ids of devices that are both flagged registered_to_dordalix and
                // registered by method 2. That is exactly the set UpdateDeviceRegistrationStatus
                // clears.
                var sql = Sql(GatewayQueriesFirebird.SelectRegisteredDeviceIds, @"SELECT device_id from Device where registered_to_dordalix='true' and dordalix_registration_method=2");

                return ctr.Select(sql, GatewayConverter.ReadDeviceIds);
            }
        }

        #endregion AGENT SETTINGS

        /// <summary>
        ///  Get device registration information.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Device registration model.</returns>
        public DeviceRegistrationModel GetDeviceRegistrationInfo(string deviceId)
        {
            DeviceRegistrationModel model = null;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] paramArray = DbParamGatewayHelper.CreateDeviceIdParameters(ctr, deviceId);

                // The three INNER JOINs mean that a device with no row in DeviceBaseInfo,
                // DeviceCapability or DeviceFirmware yields no result at all.
                // DeviceNetworkInterfaces is a LEFT JOIN on both device_id and ip_address, so only
                // the interface whose address equals the device's current ip_address is used, and
                // its columns are null when none matches. The trailing comments number the
                // select-list positions, so inserting a column shifts every later position.
                var sql = Sql(GatewayQueriesFirebird.SelectDeviceRegistration, @"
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
                dev.device_id = @deviceId;");

                // The result of ReadDeviceRegistration is returned unchanged after the controller
                // has been disposed.
                model = ctr.Select(sql, paramArray, GatewayConverter.ReadDeviceRegistration);
            }
            return model;
        }

        /// <summary>
        ///  Get device optional functions.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>List of OF.</returns>
        public List<OptionalFunction> GetOptionalFunctions(string deviceId)
        {
            List<OptionalFunction> ofList = null;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] paramArray = DbParamGatewayHelper.CreateDeviceIdParameters(ctr, deviceId);

                // This yields one row per OptionalFunctions entry for the device, carrying
                // license, trial and remaining-count details for each function type.
                var sql = Sql(GatewayQueriesFirebird.SelectOptionalFunctions, @"SELECT [device_id]
                  ,[type]
                  ,[status]
                  ,[license_type]
                  ,[remaining_counts]
                  ,[expiration_date]
                  ,[is_key_required]
                  ,[is_trial_activation_supported]
              FROM [OptionalFunctions]
              WHERE [device_id] = @deviceId");

                ofList = ctr.Select(sql, paramArray, GatewayConverter.ReadOptionalFunctions);
            }
            return ofList;
        }

        /// <summary>
        ///  Get device device option units.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>List of device option unit.</returns>
        public List<DeviceOptionUnit> GetDeviceOptionUnit(string deviceId)
        {
            List<DeviceOptionUnit> ofList = null;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] paramArray = DbParamGatewayHelper.CreateDeviceIdParameters(ctr, deviceId);

                // Only the category and name are selected; device_id serves only as the filter.
                var sql = Sql(GatewayQueriesFirebird.SelectDeviceOptionUnits, @"SELECT [unit_category]
                  ,[unit_name]
              FROM [DeviceOptionUnit]
              WHERE [device_id] = @deviceId");

                ofList = ctr.Select(sql, paramArray, GatewayConverter.ReadDeviceOptionUnits);
            }
            return ofList;
        }

        /// <summary>
        ///  Get device HypasApplications.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>List of HypasApplications.</returns>
        public List<HyPASApplication> GetHyPASApplications(string deviceId)
        {
            List<HyPASApplication> ofList = null;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] paramArray = DbParamGatewayHelper.CreateDeviceIdParameters(ctr, deviceId);

                // This selects one row per HyPAS application recorded for the device, including
                // its trial counters and trial expiration date.
                var sql = Sql(GatewayQueriesFirebird.SelectHyPasApplications, @"SELECT [device_id]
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
              WHERE [device_id] = @deviceId");

                // ToList builds the returned list inside the using block, before the controller is
                // disposed.
                ofList = ctr.Select(sql, paramArray, GatewayConverter.ReadHyPasApplications).ToList();
            }
            return ofList;
        }

        /// <summary>
        ///  Get device consumables information.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Device consumables.</returns>
        public DeviceConsumables GetCurrentDeviceConsumables(string deviceId)
        {
            DeviceConsumables model;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] paramArray = DbParamGatewayHelper.CreateDeviceIdParameters(ctr, deviceId);
                // TOP(1) with ORDER BY added_time DESC keeps only the newest toner reading. For
                // example, of readings added at 09:00 and 10:00, only the 10:00 levels come back.
                // The container names come from Device rather than DeviceToners. A device with no
                // toner rows gives no row, because of the INNER JOIN.
                var sql = Sql(GatewayQueriesFirebird.SelectLatestToners, @"SELECT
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
            ORDER BY t.added_time DESC");

                model = ctr.Select(sql, paramArray, GatewayConverter.ReadDeviceConsumables);
            }

            return model;
        }

        /// <summary>
        ///  Get device counter total.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Device counter total.</returns>
        public DeviceCounters GetDeviceCounters(string deviceId)
        {
            DeviceCounters model;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] paramArray = DbParamGatewayHelper.CreateDeviceIdParameters(ctr, deviceId);
                // The newest counter row is taken to be the one with the largest id, not chosen by
                // a timestamp. SELECT * passes every DeviceCounter column to ReadDeviceCounters,
                // so a column added to the table also reaches the reader.
                var sql = Sql(GatewayQueriesFirebird.SelectLatestCounter, @"SELECT TOP(1) * FROM [DeviceCounter] WHERE [device_id]=@deviceId ORDER BY [id] DESC");
                model = ctr.Select(sql, paramArray, GatewayConverter.ReadDeviceCounters);
            }

            return model;
        }

        /// <summary>
        ///  Get current device alerts.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Current device alerts.</returns>
        public IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId)
        {
            IEnumerable<CurrentDeviceAlert> model;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] paramArray = DbParamGatewayHelper.CreateDeviceIdParameters(ctr, deviceId);
                // Only alerts whose is_completed is 0 count as current; completed alerts remain in
                // DeviceAlerts but are left out. The group column is bracketed because GROUP is a
                // reserved word.
                var sql = Sql(GatewayQueriesFirebird.SelectActiveAlerts, @"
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
                [is_completed] = 0");

                model = ctr.Select(sql, paramArray, GatewayConverter.ReadCurrentDeviceAlerts);
            }

            return model;
        }

        /// <summary>
        ///  Get device adaptor params.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Device adaptor params.</returns>
        public DeviceAdaptorParams GetDeviceAdaptorParams(string deviceId)
        {
            DeviceAdaptorParams model;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] paramArray = DbParamGatewayHelper.CreateDeviceIdParameters(ctr, deviceId);
                // Only DeviceBaseInfo is an INNER JOIN, so a device without connection params or
                // firmware still returns a row with those columns null. DeviceNetworkInterfaces is
                // matched on the device's current ip_address, as in GetDeviceRegistrationInfo.
                var sql = Sql(GatewayQueriesFirebird.SelectAdaptorParams, @"SELECT [DeviceConnectionParams].*, [DeviceFirmware].*,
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
                        WHERE [Device].[device_id]=@deviceId");

                model = ctr.Select(sql, paramArray, GatewayConverter.ReadDeviceAdaptorParams);
            }

            return model;
        }

        /// <summary>
        /// Maps Ethernet mode display text to EtherModeType. The dictionary uses the default
        /// ordinal, case-sensitive string comparer, so "auto" or "1000-Base-T" finds no entry. The
        /// only gigabit key is 1000-BASE-T, which maps to full duplex.
        /// </summary>
        private static readonly Dictionary<string, EtherModeType> EtherMode = new()
        {
            {"Auto", EtherModeType.Auto},
            {"10-Base(Half)", EtherModeType.Base10SemiDuplex},
            {"10-Base(Full)", EtherModeType.Base10FullDuplex},
            {"100-Base(Half)", EtherModeType.Base100SemiDuplex},
            {"100-Base(Full)", EtherModeType.Base100FullDuplex},
            {"1000-BASE-T", EtherModeType.Base1000FullDuplex},
        };


        /// <summary>
        /// Pairs the Sleep function and Language1 to Language7 with the option kit of the same
        /// name. Any other OptionalFunctionType has no entry, so an indexer lookup for it throws
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        private static readonly Dictionary<OptionalFunctionType, OptionKitType> OptionFunctions = new Dictionary<OptionalFunctionType, OptionKitType>()
        {
            {OptionalFunctionType.Sleep, OptionKitType.Sleep},
            {OptionalFunctionType.Language1, OptionKitType.Language1},
            {OptionalFunctionType.Language2, OptionKitType.Language2},
            {OptionalFunctionType.Language3, OptionKitType.Language3},
            {OptionalFunctionType.Language4, OptionKitType.Language4},
            {OptionalFunctionType.Language5, OptionKitType.Language5},
            {OptionalFunctionType.Language6, OptionKitType.Language6},
            {OptionalFunctionType.Language7, OptionKitType.Language7},
        };

        /// <summary>
        /// Maps display language names to DisplayLanguage using exact, case-sensitive matching, so
        /// spacing and parentheses count. For example, "Portuguese (Brazil)" has a space before the
        /// parenthesis while "Catalonian(Catalan)" has none. "Portuguese" on its own maps to the
        /// separate Portuguese value, not to PortugueseBrazil.
        /// </summary>
        private static readonly Dictionary<string, DisplayLanguage> Languages = new()
        {
            {"English", DisplayLanguage.English},
            {"Russian", DisplayLanguage.Russian},
            {"Dutch", DisplayLanguage.Dutch},
            {"French", DisplayLanguage.French},
            {"Spanish", DisplayLanguage.Spanish},
            {"Hungarian", DisplayLanguage.Hungarian},
            {"Italian", DisplayLanguage.Italian},
            {"Danish", DisplayLanguage.Danish},
            {"Swedish", DisplayLanguage.Swedish},
            {"Norwegian", DisplayLanguage.Norwegian},
            {"German", DisplayLanguage.German},
            {"Portuguese (Brazil)", DisplayLanguage.PortugueseBrazil},
            {"Japanese", DisplayLanguage.Japanese},
            {"Romanian", DisplayLanguage.Romanian},
            {"Thai", DisplayLanguage.Thai},
            {"Greek", DisplayLanguage.Greek},
            {"Polish", DisplayLanguage.Polish},
            {"Turkish", DisplayLanguage.Turkish},
            {"Hindi", DisplayLanguage.Hindi},
            {"Portuguese", DisplayLanguage.Portuguese},
            {"Finnish", DisplayLanguage.Finnish},
            {"Lithuanian", DisplayLanguage.Lithuanian},
            {"Czech", DisplayLanguage.Czech},
            {"Korean", DisplayLanguage.Korean},
            {"Simplified Chinese", DisplayLanguage.SimplifiedChinese},
            {"Traditional Chinese", DisplayLanguage.TraditionalChinese},
            {"Arabic", DisplayLanguage.Arabic},
            {"Hebrew", DisplayLanguage.Hebrew},
            {"Catalonian(Catalan)", DisplayLanguage.CatalonianCatalan},
        };
    }
}
