/*
 * Holds the Firebird form of the guarded device insert: one EXECUTE BLOCK that writes a new
 * device's rows into eight tables in one statement, but only when the device_id is absent from
 * Device. The client binds @-named values to the block's typed input list, and the body reads them
 * back as :name variables, so every name in that list must be supplied. It writes the same tables
 * as the SQL Server batch, but the column sets differ. nic_firmware goes into DeviceFirmware
 * instead of DeviceNetworkInterfaces, and DeviceConnectionParams receives no ip_address.
 */
namespace VELRITIX.DataAccess.Data.ImportMinezo.Query;

/// <summary>
/// Only a container for the constant. It has no instance members.
/// </summary>
public sealed class QueriesFirebird
{
    /// <summary>
    /// Each declared input type also bounds its value. For example, a mac_address longer than 17
    /// characters or a read_community longer than 33 makes Firebird reject the block with a string
    /// truncation error before any insert runs. The credential fields are BLOB SUB_TYPE TEXT and
    /// carry no length limit. All table and column names are double-quoted, so they must match the
    /// schema's case exactly. A device_id already present in Device skips the whole THEN branch and
    /// leaves every table as it was.
    /// </summary>
    internal const string ImportDeviceBlock =
        @"EXECUTE BLOCK
            (
                -- [Device]
                device_id                   VARCHAR(64)     = @device_id,
                serial_number               VARCHAR(64)     = @serial_number,
                status                      SMALLINT        = @status,
                model_name                  VARCHAR(64)     = @model_name,
                base_model_name             VARCHAR(64)     = @base_model_name,
                asset_number                VARCHAR(32)     = @asset_number,
                ip_address                  VARCHAR(254)    = @ip_address,
                host_name                   VARCHAR(64)     = @host_name,
                mac_address                 VARCHAR(17)     = @mac_address,
                sys_description             VARCHAR(256)    = @sys_description,
                brand_name                  VARCHAR(64)     = @brand_name,
                oem_brand_name              VARCHAR(64)     = @oem_brand_name,
                sys_location                VARCHAR(256)    = @sys_location,
                print_speed                 INT             = @print_speed,
                sortable_ip                 VARCHAR(32)     = @sortable_ip,
                is_local_device_agent       SMALLINT        = @is_local_device_agent,
                import_status               SMALLINT        = @import_status,
                discovered_on               TIMESTAMP       = @added_time,
                last_seen                   TIMESTAMP       = @added_time,

                -- [DeviceCapability]
                color_mono                  SMALLINT = @color_mono,
                support_duplexer            SMALLINT = @support_duplexer,

                -- [DeviceFirmware]
                system_firmware             VARCHAR(32) = @system_firmware,
                scanner_firmware            VARCHAR(32) = @scanner_firmware,
                fax_firmware_port2          VARCHAR(32) = @fax_firmware_port2,
                panel_firmware              VARCHAR(32) = @panel_firmware,
                nic_firmware                VARCHAR(32) = @nic_firmware,
                engine_firmware             VARCHAR(32) = @engine_firmware,
                fax_system_firmware         VARCHAR(32) = @fax_system_firmware,

                -- [DeviceMemory]
                total_memory                INTEGER = @total_memory,
            
                -- [DeviceToners]
                toner_level_black           INTEGER = @toner_level_black,
                toner_level_cyan            INTEGER = @toner_level_cyan,
                toner_level_yellow          INTEGER = @toner_level_yellow,
                toner_level_magenta         INTEGER = @toner_level_magenta,
                toner_level_black2          INTEGER = @toner_level_black2,
                toner_level_cyan2           INTEGER = @toner_level_cyan2,
                toner_level_yellow2         INTEGER = @toner_level_yellow2,
                toner_level_magenta2        INTEGER = @toner_level_magenta2,

                -- [DeviceConnectionParams]
                tcp_ip_port                 INTEGER = @tcp_ip_port,
                snmp_timeout                INTEGER = @snmp_timeout,
                snmp_retries                INTEGER = @snmp_retries,
                is_use_ssl                  SMALLINT = @is_use_ssl,
                login_type                  INTEGER = @login_type,
                read_community              VARCHAR(33) = @read_community,
                write_community             BLOB SUB_TYPE TEXT = @write_community,
                username                    BLOB SUB_TYPE TEXT = @username,
                password                    BLOB SUB_TYPE TEXT = @password,
                v3_username                 BLOB SUB_TYPE TEXT = @v3_username,
                v3_password                 BLOB SUB_TYPE TEXT = @v3_password,
                v3_authentication           SMALLINT = @v3_authentication,
                v3_authentication_method    INTEGER = @v3_authentication_method,
                v3_is_encription            SMALLINT = @v3_is_encription,
                v3_encription_type          INTEGER = @v3_encription_type,
                command_center_password     BLOB SUB_TYPE TEXT = @command_center_password,
                v3_context_name             BLOB SUB_TYPE TEXT = @v3_context_name
            ) AS
        BEGIN
            IF (NOT EXISTS
            (
                SELECT ""device_id""
                FROM ""Device""
            WHERE ""device_id"" = :device_id
            )) 
            THEN
            BEGIN
    
                INSERT INTO ""DeviceBaseInfo""
                (
                     ""device_id""
                    ,""serial_number""
                    ,""model_name""
                    ,""base_model_name""
                )
                VALUES 
                (
                 :device_id
                ,:serial_number
                ,:model_name
                ,:base_model_name
                );

                INSERT INTO ""Device""
                (
                     ""device_id""
                    ,""status""
                    ,""asset_number""
                    ,""ip_address""
                    ,""brand_name""
                    ,""oem_brand_name""
                    ,""print_speed""
                    ,""is_local_device_agent""
                    ,""import_status""
                )
                VALUES 
                (
                 :device_id
                ,:status
                ,:asset_number
                ,:ip_address
                ,:brand_name
                ,:oem_brand_name
                ,:print_speed
                ,:is_local_device_agent
                ,:import_status
                );

              INSERT INTO ""DeviceNetworkInterfaces""
                  (""device_id""
                  ,""mac_address""
                  ,""ip_address""
                  ,""sortable_ip""
                  ,""host_name""
                  ,""sys_description""
                  ,""sys_location"")
              VALUES
                  (:device_id
                  ,:mac_address
                  ,:ip_address
                  ,:sortable_ip
                  ,:host_name
                  ,:sys_description
                  ,:sys_location);

                INSERT INTO ""DeviceCapability""
                (
                     ""device_id""
                    ,""color_mono""
                    ,""support_duplexer""
                )
                VALUES
                (
                 :device_id
                ,:color_mono
                ,:support_duplexer
                );

                INSERT INTO ""DeviceFirmware""
                (
                     ""device_id""
                    ,""system_firmware""
                    ,""scanner_firmware""
                    ,""fax_firmware_port2""
                    ,""panel_firmware""
                    ,""nic_firmware""
                    ,""engine_firmware""
                    ,""fax_system_firmware""
                )
                VALUES
                (
                 :device_id
                ,:system_firmware
                ,:scanner_firmware
                ,:fax_firmware_port2
                ,:panel_firmware
                ,:nic_firmware
                ,:engine_firmware
                ,:fax_system_firmware
                );

                INSERT INTO ""DeviceMemory""
                (
                     ""device_id""
                    ,""total_memory""
                )
                VALUES
                (
                 :device_id
                ,:total_memory
                );

                INSERT INTO ""DeviceToners""
                (
                     ""device_id""
                    ,""toner_level_black""
                    ,""toner_level_cyan""
                    ,""toner_level_yellow""
                    ,""toner_level_magenta""
                    ,""toner_level_black2""
                    ,""toner_level_cyan2""
                    ,""toner_level_yellow2""
                    ,""toner_level_magenta2""
                )
                VALUES
                (
                 :device_id
                ,:toner_level_black
                ,:toner_level_cyan
                ,:toner_level_yellow
                ,:toner_level_magenta
                ,:toner_level_black2
                ,:toner_level_cyan2
                ,:toner_level_yellow2
                ,:toner_level_magenta2
                );

                INSERT INTO ""DeviceConnectionParams""
                (
                     ""device_id""
                    ,""tcp_ip_port""
                    ,""snmp_timeout""
                    ,""snmp_retries""

                    ,""is_use_ssl""
                    ,""login_type""
                    ,""read_community""
                    ,""write_community""
                    ,""username""
                    ,""password""
                    ,""v3_username""
                    ,""v3_password""
                    ,""v3_authentication""
                    ,""v3_authentication_method""
                    ,""v3_is_encription""
                    ,""v3_encription_type""
                    ,""command_center_password""
                    ,""v3_context_name""
                    )
                VALUES
                (
                 :device_id
                ,:tcp_ip_port
                ,:snmp_timeout
                ,:snmp_retries
          
                ,:is_use_ssl
                ,:login_type
                ,:read_community
                ,:write_community
                ,:username
                ,:password
                ,:v3_username
                ,:v3_password
                ,:v3_authentication
                ,:v3_authentication_method
                ,:v3_is_encription
                ,:v3_encription_type
                ,:command_center_password
                ,:v3_context_name
                );
        END
            END";
}
