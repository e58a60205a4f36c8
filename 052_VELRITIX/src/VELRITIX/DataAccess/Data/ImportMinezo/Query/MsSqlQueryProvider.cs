/*
 * Supplies the SQL Server form of the device-import insert as one T-SQL batch. It is guarded by IF
 * NOT EXISTS on Device for the given @device_id. Inside BEGIN...END it inserts one row into each
 * of the same eight tables, in the same order as the Firebird block. Parameters are used directly
 * with the @ prefix, and @added_time fills both discovered_on and last_seen. The text opens no
 * transaction of its own.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.FeatureSupport.DataAccess.Query;

namespace VELRITIX.DataAccess.Data.ImportMinezo.Query
{
    /// <summary>
    /// Implements IMsSqlQueryProviderType together with IQueryProvider, sharing the
    /// InsertDeviceInfo member with the Firebird provider.
    /// </summary>
    internal sealed class MsSqlQueryProvider : IQueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Every read returns the same text. When the device id already exists, the batch writes
        /// nothing and raises no error. Column placement differs from the Firebird block:
        /// nic_firmware is stored in DeviceNetworkInterfaces instead of DeviceFirmware, and
        /// ip_address is also written to DeviceConnectionParams. Both texts use the same parameter
        /// names, so one parameter set can serve either provider.
        /// </summary>
        public string InsertDeviceInfo =>
            @"IF NOT EXISTS
            (
                SELECT device_id
                FROM Device
                WHERE device_id = @device_id
            )

            BEGIN
                INSERT INTO DeviceBaseInfo
                (
                     device_id
                    ,serial_number
                    ,model_name
                    ,base_model_name
                )
                VALUES 
                (
                     @device_id
                    ,@serial_number
                    ,@model_name
                    ,@base_model_name
                );

                INSERT INTO Device
                (
                     device_id
                    ,status
                    ,asset_number
                    ,ip_address
                    ,brand_name
                    ,oem_brand_name
                    ,print_speed
                    ,is_local_device_agent
                    ,import_status
                    ,discovered_on
                    ,last_seen
                )
                VALUES 
                (
                     @device_id
                    ,@status
                    ,@asset_number
                    ,@ip_address
                    ,@brand_name
                    ,@oem_brand_name
                    ,@print_speed
                    ,@is_local_device_agent
                    ,@import_status
                    ,@added_time
                    ,@added_time
                );

              INSERT INTO DeviceNetworkInterfaces
                  (device_id
                  ,mac_address
                  ,ip_address
                  ,sortable_ip
                  ,host_name
                  ,sys_description
                  ,nic_firmware
                  ,sys_location)
              VALUES
                  (@device_id
                  ,@mac_address
                  ,@ip_address
                  ,@sortable_ip
                  ,@host_name
                  ,@sys_description
                  ,@nic_firmware
                  ,@sys_location);

                INSERT INTO DeviceCapability
                (
                     device_id
                    ,color_mono
                    ,support_duplexer
                )
                VALUES
                (
                     @device_id
                    ,@color_mono
                    ,@support_duplexer
                );

                INSERT INTO DeviceFirmware
                (
                     device_id
                    ,system_firmware
                    ,scanner_firmware
                    ,fax_firmware_port2
                    ,panel_firmware
                    ,engine_firmware
                    ,fax_system_firmware
                )
                VALUES
                (
                     @device_id
                    ,@system_firmware
                    ,@scanner_firmware
                    ,@fax_firmware_port2
                    ,@panel_firmware
                    ,@engine_firmware
                    ,@fax_system_firmware
                );

                INSERT INTO DeviceMemory
                (
                     device_id
                    ,total_memory
                )
                VALUES
                (
                     @device_id
                    ,@total_memory
                );

                INSERT INTO DeviceToners
                (
                     device_id
                    ,toner_level_black
                    ,toner_level_cyan
                    ,toner_level_yellow
                    ,toner_level_magenta
                    ,toner_level_black2
                    ,toner_level_cyan2
                    ,toner_level_yellow2
                    ,toner_level_magenta2
                )
                VALUES
                (
                     @device_id
                    ,@toner_level_black
                    ,@toner_level_cyan
                    ,@toner_level_yellow
                    ,@toner_level_magenta
                    ,@toner_level_black2
                    ,@toner_level_cyan2
                    ,@toner_level_yellow2
                    ,@toner_level_magenta2
                );

                INSERT INTO DeviceConnectionParams
                (
                     device_id
                    ,tcp_ip_port
                    ,snmp_timeout
                    ,snmp_retries

                    ,is_use_ssl
                    ,login_type
                    ,read_community
                    ,write_community
                    ,username
                    ,password
                    ,v3_username
                    ,v3_password
                    ,v3_authentication
                    ,v3_authentication_method
                    ,v3_is_encription
                    ,v3_encription_type
                    ,command_center_password
                    ,v3_context_name
                    ,ip_address
                )
                VALUES
                (
                     @device_id
                    ,@tcp_ip_port
                    ,@snmp_timeout
                    ,@snmp_retries
                        
                    ,@is_use_ssl
                    ,@login_type
                    ,@read_community
                    ,@write_community
                    ,@username
                    ,@password
                    ,@v3_username
                    ,@v3_password
                    ,@v3_authentication
                    ,@v3_authentication_method
                    ,@v3_is_encription
                    ,@v3_encription_type
                    ,@command_center_password
                    ,@v3_context_name
                    ,@ip_address
                );
            END";
    }
}
