/*
 * Supplies the Firebird SQL text that the device data layer runs to find devices, read their
 * details and write them back. Each member returns a fixed string with named @ parameters that the
 * caller binds; none of them touches the database itself. The Device row's ip_address marks the
 * interface in use, and many joins and updates match on it to pick one DeviceNetworkInterfaces or
 * DeviceConnectionParams row among several. Upserts use Firebird's UPDATE OR INSERT … MATCHING.
 * The per-device list tables each have a select, a delete and an insert, so a caller can replace a
 * device's list by deleting it and then inserting each item.
 */
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Device.Query
{
  // Объявляем класс как internal - ему не видно ничего вне его цепочки. Внутрь добавлять разрешено
  internal sealed partial class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
  {
    // SELECT - Выбираем ids устройств для заданного параметра поиска (ip Address или hostname)
    internal override string GetDeviceIdsByIpAddresses
    {
      get
      {
        // Both columns are tested against the same list, so a caller can mix IP addresses and host
        // names in one search. There is no DISTINCT, so a device with two matching interfaces
        // returns its id twice.
        return @"SELECT ""device_id""
              FROM ""DeviceNetworkInterfaces""
              WHERE ""ip_address"" IN (@ipAddresses) OR ""host_name"" IN (@ipAddresses)";
      }
    }

    // SELECT - Выбираем ids доступных устройств для заданного параметра поиска (ip Address или hostname)
    internal override string GetAvailableDeviceIdsByIpAddresses
    {
      // The subquery only checks that a Device row exists. A device that has interface rows but no
      // Device row is left out here, while GetDeviceIdsByIpAddresses still returns it.
      get
      {
        // The same match as GetDeviceIdsByIpAddresses, for devices not deleted (with a "Device" row).
        return @"SELECT ""device_id""
              FROM ""DeviceNetworkInterfaces""
              WHERE (""ip_address"" IN (@ipAddresses) OR ""host_name"" IN (@ipAddresses)) AND ""device_id"" IN (SELECT ""device_id"" FROM ""Device"")";
      }
    }

    // SELECT - Получение серийных номеров устройств по их ids
    internal override string SelectSerialNumbersByDeviceIds
    {
      get
      {
        // Returns the id together with the serial number so the caller can pair them up; ids with
        // no DeviceBaseInfo row produce no row.
        return @"SELECT
                ""device_id""
               ,""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";
      }
    }

    // SELECT - Получение ids устройств по их серийным номерам
    internal override string SelectDeviceIdsBySerialNumbers
    {
      get
      {
        // The lookup mirrors SelectSerialNumbersByDeviceIds. If two devices share a serial number,
        // both come back, so the caller sees every owner of that number.
        return @"SELECT
                ""device_id""
               ,""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""serial_number"" IN (@serialNumbers)";
      }
    }

    // SELECT - Получение параметров соединения с устройством из таблицы DeviceConnectionParams
    internal override string SelectDeviceConnectionParams
    {
      get
      {
        // Matching on ip_address as well as device_id joins only the connection row for the
        // interface the Device row marks as current. If there is none, the dcp columns come back
        // null while the Device row is still returned.
        return @"SELECT *
              FROM ""Device"" AS ""d""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp"" ON ""d"".""device_id"" = ""dcp"".""device_id"" AND ""d"".""ip_address"" = ""dcp"".""ip_address""
              WHERE ""d"".""device_id"" = @device_id";
      }
    }

    /// <summary>
    /// Lists every stored connection setting of one device and marks which one is the current
    /// interface.
    /// </summary>
    internal override string SelectNetworkInterfacesConnectionSettings
    {
      get
      {
        // is_used is 1 only when the row's ip_address equals Device.ip_address. If the Device row
        // is missing, d.ip_address is null, the comparison is not true and the row gets 0. The
        // casts give both branches the same SMALLINT type.
        return @"SELECT
                ""dcp"".*, 
                ""dni"".""mac_address"",
                CASE WHEN ""d"".""ip_address"" = ""dcp"".""ip_address""
                  THEN CAST(1 AS SMALLINT)
                  ELSE CAST(0 AS SMALLINT)
                END AS ""is_used"",
                ""d"".""is_local_device_agent"",
                ""d"".""prohibit_auto_nic_change""
              FROM ""DeviceConnectionParams"" AS ""dcp""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""dcp"".""device_id"" = ""dni"".""device_id"" AND ""dcp"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""Device"" AS ""d"" ON ""dcp"".""device_id"" = ""d"".""device_id""
              WHERE ""dcp"".""device_id"" = @device_id";
      }
    }

    /// <summary>
    /// Switches the device's current interface, together with the flag stored next to it.
    /// </summary>
    internal override string SetUsedNetworkInterface
    {
      get
      {
        return @"UPDATE ""Device""
              SET
                ""ip_address"" = @ip_address,
                ""prohibit_auto_nic_change"" = @prohibit_auto_nic_change
              WHERE ""device_id"" = @device_id;";
      }
    }

    // SELECT - Получение параметров для всех типов интерфейсов
    internal override string SelectDeviceAdaptorParams
    {
      get
      {
        // The INNER JOIN means a device with no DeviceBaseInfo row returns nothing. The LEFT JOINs
        // keep the device when it has no interface, connection or firmware row for its current
        // address, and those columns then come back null.
        return @"SELECT
                ""DeviceConnectionParams"".*
               ,""DeviceFirmware"".*
               ,""DeviceNetworkInterfaces"".""ip_address""
               ,""DeviceBaseInfo"".""serial_number""
               ,""DeviceBaseInfo"".""model_name""
               ,""DeviceBaseInfo"".""base_model_name""
               ,""DeviceNetworkInterfaces"".""domain_name""
               ,""DeviceNetworkInterfaces"".""host_name""
               ,""DeviceNetworkInterfaces"".""nic_firmware""
               ,""Device"".""brand_name""
               ,""Device"".""is_local_device_agent""
               ,""DeviceFirmware"".""system_firmware""
               ,""DeviceNetworkInterfaces"".""mac_address""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" ON ""Device"".""device_id"" = ""DeviceConnectionParams"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceConnectionParams"".""ip_address""
              LEFT JOIN ""DeviceFirmware"" ON ""Device"".""device_id"" = ""DeviceFirmware"".""device_id""
              WHERE ""Device"".""device_id"" = @device_id";
      }
    }

    /// <summary>
    /// Returns the same joined data as SelectDeviceAdaptorParams, plus the device id and
    /// prohibit_auto_nic_change.
    /// </summary>
    internal override string SelectExistingDeviceInfo
    {
      get
      {
        // Filters by device id, so it returns at most the one device row plus its joined rows.
        // Firmware can add more rows if DeviceFirmware holds several rows per device.
        return @"SELECT
                ""Device"".""device_id""
               ,""DeviceConnectionParams"".*
               ,""DeviceFirmware"".*
               ,""DeviceNetworkInterfaces"".""ip_address""
               ,""DeviceBaseInfo"".""serial_number""
               ,""DeviceBaseInfo"".""model_name""
               ,""DeviceBaseInfo"".""base_model_name""
               ,""DeviceNetworkInterfaces"".""domain_name""
               ,""DeviceNetworkInterfaces"".""host_name""
               ,""DeviceNetworkInterfaces"".""nic_firmware""
               ,""Device"".""brand_name""
               ,""Device"".""prohibit_auto_nic_change""
               ,""Device"".""is_local_device_agent""
               ,""DeviceFirmware"".""system_firmware""
               ,""DeviceNetworkInterfaces"".""mac_address""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" ON ""Device"".""device_id"" = ""DeviceConnectionParams"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceConnectionParams"".""ip_address""
              LEFT JOIN ""DeviceFirmware"" ON ""Device"".""device_id"" = ""DeviceFirmware"".""device_id""
              WHERE ""Device"".""device_id"" = @device_id";
      }
    }

    // SELECT - Получение параметров для всех типов интерфейсов выбранного по IP адресу
    internal override string SelectDeviceAdaptorParamsByIpAddress
    {
      get
      {
        // The interface join also requires the Device row's current ip_address, and the WHERE
        // filters on that joined column. So a device is found only when @ipAddress is its current
        // address, not when it merely owns an interface with that address. Unlike the other two
        // adaptor queries, it does not select nic_firmware.
        return @"SELECT
                ""DeviceConnectionParams"".*
               ,""DeviceFirmware"".*
               ,""DeviceNetworkInterfaces"".""ip_address""
               ,""DeviceBaseInfo"".""serial_number""
               ,""DeviceBaseInfo"".""model_name""
               ,""DeviceBaseInfo"".""base_model_name""
               ,""DeviceNetworkInterfaces"".""domain_name""
               ,""DeviceNetworkInterfaces"".""host_name""
               ,""Device"".""brand_name""
               ,""Device"".""is_local_device_agent""
               ,""DeviceFirmware"".""system_firmware""
               ,""DeviceNetworkInterfaces"".""mac_address""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" ON ""Device"".""device_id"" = ""DeviceConnectionParams"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceConnectionParams"".""ip_address""
              LEFT JOIN ""DeviceFirmware"" ON ""Device"".""device_id"" = ""DeviceFirmware"".""device_id""
              WHERE ""DeviceNetworkInterfaces"".""ip_address"" = @ipAddress";
      }
    }

    // INSERT - Вставка параметров в таблицу DeviceNetworkInterfaces
    internal override string InsertOrUpdateDeviceNetworkInterface
    {
      get
      {
        // MATCHING makes (device_id, ip_address) the key. A device already known at that address
        // has its row overwritten; a new address adds a row, so one device can keep several
        // interface rows. sortable_ip is not derived in SQL; the caller must supply it.
        return @"UPDATE OR INSERT INTO ""DeviceNetworkInterfaces""
                (""device_id""
                ,""mac_address""
                ,""ip_address""
                ,""sortable_ip""
                ,""host_name""
                ,""sys_description""
                ,""nic_firmware""
                ,""sys_location"")
              VALUES
                (@device_id
                ,@mac_address
                ,@ip_address
                ,@sortable_ip
                ,@host_name
                ,@sys_description
                ,@nic_firmware
                ,@sys_location)
              MATCHING (""device_id"", ""ip_address"")";
      }
    }

    // INSERT - Вставка параметров в таблицу DeviceConnectionParams
    internal override string InsertOrUpdateConnSettings
    {
      get
      {
        // Uses the same (device_id, ip_address) key as the interface upsert, so each interface of
        // a device has at most one connection row written here. Every column is set on update, so
        // a parameter bound to null clears the stored value.
        return @"UPDATE OR INSERT INTO ""DeviceConnectionParams""
                (""device_id""
                ,""ip_address""
                ,""tcp_ip_port""
                ,""snmp_timeout""
                ,""snmp_retries""
                ,""use_snmpv1_v2""
                ,""use_snmpv3""
                ,""is_use_ssl""
                ,""login_type""
                ,""read_community""
                ,""write_community""
                ,""username""
                ,""password""
                ,""v3_username""
                ,""v3_password""
                ,""v3_privacy_password""
                ,""v3_authentication""
                ,""v3_authentication_method""
                ,""v3_is_encription""
                ,""v3_encription_type""
                ,""command_center_password""
                ,""v3_context_name"")
              VALUES
                (@device_id
                ,@ip_address
                ,@tcp_ip_port
                ,@snmp_timeout
                ,@snmp_retries
                ,@use_snmpv1_v2
                ,@use_snmpv3
                ,@is_use_ssl
                ,@login_type
                ,@read_community
                ,@write_community
                ,@username
                ,@password
                ,@v3_username
                ,@v3_password
                ,@v3_privacy_password
                ,@v3_authentication
                ,@v3_authentication_method
                ,@v3_is_encription
                ,@v3_encription_type
                ,@command_center_password
                ,@v3_context_name)
              MATCHING (""device_id"", ""ip_address"")";
      }
    }

    /// <summary>
    /// Rewrites the connection settings of the interface the device currently uses, leaving its
    /// other interfaces' settings as they are.
    /// </summary>
    internal override string UpdateCurrentConnSettings
    {
      get
      {
        // @deviceIds is compared with = in both places, so it carries a single id. The subquery
        // reads the current address from Device. If the Device row is missing, it yields null and
        // no row is updated. device_id and ip_address are never changed here.
        return @"UPDATE ""DeviceConnectionParams""
              SET
                ""tcp_ip_port"" = @tcp_ip_port
               ,""snmp_timeout"" = @snmp_timeout
               ,""snmp_retries"" = @snmp_retries
               ,""use_snmpv1_v2"" = @use_snmpv1_v2
               ,""use_snmpv3"" = @use_snmpv3
               ,""is_use_ssl"" = @is_use_ssl
               ,""login_type"" = @login_type
               ,""read_community"" = @read_community
               ,""write_community"" = @write_community
               ,""username"" = @username
               ,""password"" = @password
               ,""v3_username"" = @v3_username
               ,""v3_password"" = @v3_password
               ,""v3_privacy_password"" = @v3_privacy_password
               ,""v3_authentication"" = @v3_authentication
               ,""v3_authentication_method"" = @v3_authentication_method
               ,""v3_is_encription"" = @v3_is_encription
               ,""v3_encription_type"" = @v3_encription_type
               ,""command_center_password"" = @command_center_password
               ,""v3_context_name"" = @v3_context_name
               WHERE ""DeviceConnectionParams"".""device_id"" = @deviceIds
               AND ""ip_address"" = (SELECT ""ip_address"" FROM ""Device"" WHERE ""Device"".""device_id"" = @deviceIds);";
      }
    }

    /// <summary>
    /// Changes only the login pair of one explicitly given interface, which need not be the current
    /// one.
    /// </summary>
    internal override string UpdateCredentials
    {
      get
      {
        // Other connection columns keep their stored values. If no row matches the id and address,
        // nothing is updated and nothing is inserted.
        return @"UPDATE ""DeviceConnectionParams""
            SET
              ""username"" = @username,
              ""password"" = @password
            WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
      }
    }

    /// <summary>
    /// Updates the location text of one interface named by the caller's address.
    /// </summary>
    internal override string UpdateDeviceSysLocation
    {
      get
      {
        // The address is passed in rather than read from Device, unlike UpdateDeviceDescription,
        // which always targets the current interface.
        return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""sys_location"" = @sys_location
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address";
      }
    }

    /// <summary>
    /// Sets one Device column; UpdateDeviceTable writes the same column among its others.
    /// </summary>
    internal override string UpdateDeviceAssetNumber
    {
      get
      {
        return @"UPDATE ""Device""
              SET ""asset_number"" = @asset_number
              WHERE ""device_id"" = @device_id";
      }
    }

    /// <summary>
    /// Stores the waste toner box status on the Device row, overwriting the previous value.
    /// </summary>
    internal override string UpdateDeviceWasteTonerStatus
    {
      get
      {
        return @"UPDATE ""Device""
              SET ""waste_toner_box_status"" = @waste_toner_box_status
              WHERE ""device_id"" = @device_id";
      }
    }

    /// <summary>
    /// Writes all 17 toner columns at once: nine container names and eight exchange periods. Every
    /// parameter must be bound, and any bound to null clears that column.
    /// </summary>
    internal override string UpdateDeviceTonersTable
    {
      get
      {
        // Only the Device row is changed. The toner levels read by SelectCurrentDeviceConsumables
        // live in DeviceToners and are not touched.
        return @"UPDATE ""Device""
              SET
                ""toner_container_name_black"" = @toner_container_name_black
               ,""toner_container_name_cyan"" = @toner_container_name_cyan
               ,""toner_container_name_yellow"" = @toner_container_name_yellow
               ,""toner_container_name_magenta"" = @toner_container_name_magenta
               ,""toner_container_name_black2"" = @toner_container_name_black2
               ,""toner_container_name_cyan2"" = @toner_container_name_cyan2
               ,""toner_container_name_yellow2"" = @toner_container_name_yellow2
               ,""toner_container_name_magenta2"" = @toner_container_name_magenta2
               ,""toner_container_name_waste"" = @toner_container_name_waste
               ,""toner_exch_perd_black"" = @toner_exch_perd_black
               ,""toner_exch_perd_cyan"" = @toner_exch_perd_cyan
               ,""toner_exch_perd_yellow"" = @toner_exch_perd_yellow
               ,""toner_exch_perd_magenta"" = @toner_exch_perd_magenta
               ,""toner_exch_perd_black2"" = @toner_exch_perd_black2
               ,""toner_exch_perd_cyan2"" = @toner_exch_perd_cyan2
               ,""toner_exch_perd_yellow2"" = @toner_exch_perd_yellow2
               ,""toner_exch_perd_magenta2"" = @toner_exch_perd_magenta2
              WHERE ""device_id"" = @device_id";
      }
    }

    /// <summary>
    /// For updates that write only some toner columns instead of all of them.
    /// </summary>
    internal override string UpdateDeviceTonersTableAsSpecified(List<String> columns)
    {
      // The SQL is built by Queries from the column list, so the parameters to bind depend on the
      // columns the caller passes.
      return Queries.UpdateDeviceTonersTableAsSpecified(columns);
    }

    /// <summary>
    /// Writes a fixed set of 11 descriptive Device columns in one statement.
    /// </summary>
    internal override string UpdateDeviceTable
    {
      get
      {
        // ip_address and the toner columns are not in the SET list, so this statement leaves the
        // current interface choice and the toner data as they are.
        return @"UPDATE ""Device""
              SET ""print_speed"" = @print_speed
                 ,""asset_number"" = @asset_number
                 ,""authenticate_mode"" = @authenticate_mode
                 ,""equipment_id"" = @equipment_id
                 ,""import_status"" = @import_status
                 ,""pnp_id"" = @pnp_id
                 ,""is_tdrs_device"" = @is_tdrs_device
                 ,""time_zone"" = @time_zone
                 ,""display_language"" = @display_language
                 ,""brand_name"" = @brand_name
                 ,""oem_brand_name"" = @oem_brand_name
              WHERE ""device_id"" = @device_id";
      }
    }

    /// <summary>
    /// Sets the description on the device's current interface only.
    /// </summary>
    internal override string UpdateDeviceDescription
    {
      get
      {
        // The subquery takes the address from Device, so after SetUsedNetworkInterface the same
        // call writes to a different interface row.
        return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""sys_description"" = @sys_description
              WHERE ""device_id"" = @device_id AND ""ip_address"" = (SELECT ""ip_address"" FROM ""Device"" WHERE ""Device"".""device_id"" = @device_id)";
      }
    }

    // SELECT - Получение "Общей информации" для устройства
    internal override string SelectDeviceBaseInfo
    {
      get
      {
        // SELECT * over seven joined tables returns one wide row per match. The connection params
        // are joined through the interface row, so when there is no interface row for the current
        // address, the connection columns are null as well. Only DeviceBaseInfo is required.
        return @"SELECT *
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceCapability"" AS ""dc"" ON ""d"".""device_id"" = ""dc"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp"" ON ""dni"".""device_id"" = ""dcp"".""device_id"" AND ""dni"".""ip_address"" = ""dcp"".""ip_address""
              LEFT JOIN ""DeviceMemory"" AS ""dm"" ON ""d"".""device_id"" = ""dm"".""device_id""
              LEFT JOIN ""DeviceFirmware"" AS ""df"" ON ""d"".""device_id"" = ""df"".""device_id""
              WHERE ""d"".""device_id"" = @device_id";
      }
    }

    // SELECT - Получение всех текущих tonerContainer
    internal override string SelectCurrentDeviceConsumables
    {
      get
      {
        // ORDER BY added_time DESC with FIRST (1) keeps only the newest toner reading. For
        // readings added at 09:00 and 10:00, the 10:00 levels are returned together with the
        // container names from Device. With no DeviceToners row, the INNER JOIN returns nothing.
        return @"SELECT FIRST (1)
                ""t"".""toner_level_black""
               ,""t"".""toner_level_cyan""
               ,""t"".""toner_level_magenta""
               ,""t"".""toner_level_yellow""
               ,""d"".""toner_container_name_black""
               ,""d"".""toner_container_name_cyan""
               ,""d"".""toner_container_name_magenta""
               ,""d"".""toner_container_name_yellow""
               ,""t"".""toner_level_black2""
               ,""t"".""toner_level_cyan2""
               ,""t"".""toner_level_magenta2""
               ,""t"".""toner_level_yellow2""
               ,""d"".""toner_container_name_black2""
               ,""d"".""toner_container_name_cyan2""
               ,""d"".""toner_container_name_magenta2""
               ,""d"".""toner_container_name_yellow2""
               ,""t"".""toner_level_waste""
               ,""d"".""toner_container_name_waste""
               ,""t"".""added_time""
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceToners"" AS ""t"" ON ""d"".""device_id"" = ""t"".""device_id""
              WHERE ""d"".""device_id"" = @device_id
              ORDER BY ""t"".""added_time"" DESC";
      }
    }

    // SELECT - Получение тегов устройства
    internal override string SelectDeviceTags
    {
      get
      {
        // Returns every tag row of the device; UpdateDeviceTagsTemplate keeps them in one row as a
        // bracketed list.
        return @"SELECT ""tag""
              FROM ""DeviceTag""
              WHERE ""device_id"" = @device_id";
      }
    }

    // DELETE - Удаление тегов устройства
    internal override string DeleteDeviceTags
    {
      get
      {
        // Removes all tag rows of the device, so a later InsertDeviceTagsTemplate call starts from
        // an empty set.
        return @"DELETE
              FROM ""DeviceTag""
              WHERE ""device_id"" = @device_id;";
      }
    }

    // INSERT - Вставка тегов устройства
    internal override string InsertDeviceTagsTemplate
    {
      get
      {
        // There is no column list, so the values are placed by the table's column order, device_id
        // first and tag second.
        return @"INSERT INTO ""DeviceTag""
              VALUES (@device_id,@tag)";
      }
    }

    /// <summary>
    /// Appends tags to the device's stored list, or creates the row if the device has none.
    /// </summary>
    internal override string UpdateDeviceTagsTemplate
    {
      get
      {
        // Existing '[a]' loses its trailing ']' and new '[b]' loses its leading '[', and they are
        // joined by a comma into '[a,b]'. Every row of the device is updated this way. row_count
        // is 0 only when no row matched, and then the new value is inserted unchanged. No check is
        // made for duplicate tags.
        return @"EXECUTE BLOCK
            (deviceId VARCHAR(64) = @device_id,
            tag Blob sub_type 1 = @tag)
            AS
            BEGIN
            UPDATE ""DeviceTag""
            SET ""tag"" = trim(trailing ']' from ""tag"") || ',' || trim(leading '[' from :tag)
            WHERE ""device_id"" = :deviceId;
            IF (row_count = 0) THEN
            INSERT INTO ""DeviceTag""
            (""device_id"",""tag"") 
            VALUES (:deviceId,:tag); 
            END;";
      }
    }

    // SELECT - Получение опций устройства
    internal override string SelectDeviceOptionUnits
    {
      get
      {
        // Returns only category and name, although InserOptionUnitTemplate also stores type and
        // max_capacity.
        return @"SELECT
                ""unit_category""
               ,""unit_name""
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id";
      }
    }

    // DELETE - Удаление опций устройства
    internal override string DeleteOptionUnits
    {
      get
      {
        // Clears all option rows of the device, so that the inserts that follow replace the list
        // instead of adding to it.
        return @"DELETE
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id";
      }
    }

    // INSERT - Вставка Опций Устройства
    internal override string InserOptionUnitTemplate
    {
      get
      {
        // Inserts one option unit per call. Nothing here prevents a second identical row if the
        // old rows were not deleted first.
        return @"INSERT INTO ""DeviceOptionUnit""
                (""device_id""
                ,""unit_category""
                ,""unit_name""
                ,""type""
                ,""max_capacity"")
              VALUES
                (@device_id
                ,@unit_category
                ,@unit_name
                ,@type
                ,@max_capacity)";
      }
    }

    // SELECT - Получение сообщений на дисплее панели устройства
    internal override string SelectPanelMessages
    {
      get
      {
        // Returns the messages in no particular order, since there is no ORDER BY.
        return @"SELECT ""panel_message""
              FROM ""DevicePanelMessage""
              WHERE ""device_id"" = @device_id";
      }
    }

    // DELETE
    internal override string DeletePanelMessages
    {
      get
      {
        // Removes every stored panel message of the device before the new set is inserted.
        return @"DELETE
              FROM ""DevicePanelMessage""
              WHERE ""device_id"" = @device_id";
      }
    }

    // INSERT
    internal override string InsertPanelMessage
    {
      get
      {
        // Adds one message row per call; the caller runs it once per message after
        // DeletePanelMessages.
        return @"INSERT INTO ""DevicePanelMessage""
                  (""device_id""
                  ,""panel_message"")
              VALUES
                  (@device_id
                  ,@panel_message)";
      }
    }

    // SELECT - Получение информации для приложений
    internal override string SelectHyPASApplications
    {
      get
      {
        // The column list is the same in all three HyPAS reads; only the WHERE clause differs.
        return @"SELECT
                ""device_id""
               ,""application_id""
               ,""name""
               ,""status""
               ,""category""
               ,""license""
               ,""license_date""
               ,""type""
               ,""version""
               ,""remaining_trial_counts""
               ,""expiration_date_of_trial""
               ,""application_state""
              FROM ""HyPAS""
              WHERE ""device_id"" = @device_id";
      }
    }

    /// <summary>
    /// Reads the applications of several devices in one query; rows carry device_id so the caller
    /// can group them.
    /// </summary>
    internal override string SelectHyPASApplicationsForMultipleDevices
    {
      get
      {
        // A device with no applications simply adds no rows; there is no ORDER BY, so rows of
        // different devices may interleave.
        return @"SELECT
                ""device_id""
               ,""application_id""
               ,""name""
               ,""status""
               ,""category""
               ,""license""
               ,""license_date""
               ,""type""
               ,""version""
               ,""remaining_trial_counts""
               ,""expiration_date_of_trial""
               ,""application_state""
              FROM ""HyPAS""
              WHERE ""device_id"" IN (@deviceIds)";
      }
    }

    /// <summary>
    /// Reads the applications of every device with no filter, so the result grows with the whole
    /// table.
    /// </summary>
    internal override string SelectAllHyPASApplications
    {
      get
      {
        return @"SELECT
                ""device_id""
               ,""application_id""
               ,""name""
               ,""status""
               ,""category""
               ,""license""
               ,""license_date""
               ,""type""
               ,""version""
               ,""remaining_trial_counts""
               ,""expiration_date_of_trial""
               ,""application_state""
              FROM ""HyPAS""";
      }
    }

    // DELETE - Удаление всех приложений для устройства
    internal override string DeleteHyPASApplications
    {
      get
      {
        // Deletes only from HyPAS. Rows in HyPASActivationCache are not touched, so cached
        // activation keys remain when the application list is replaced.
        return @"DELETE
              FROM ""HyPAS""
              WHERE ""device_id"" = @device_id";
      }
    }

    // INSERT - Вставка информации о приложении
    internal override string InsertHyPASApplications
    {
      get
      {
        // Adds one application row; after DeleteHyPASApplications the caller runs it once per
        // application reported by the device.
        return @"INSERT INTO ""HyPAS""
                (""device_id""
                ,""application_id""
                ,""name""
                ,""status""
                ,""category""
                ,""license""
                ,""license_date""
                ,""type""
                ,""version""
                ,""remaining_trial_counts""
                ,""expiration_date_of_trial""
                ,""application_state"")
              VALUES
                (@device_id
                ,@application_id
                ,@name
                ,@status
                ,@category
                ,@license
                ,@license_date
                ,@type
                ,@version
                ,@remaining_trial_counts
                ,@expiration_date_of_trial
                ,@application_state)";
      }
    }

    /// <summary>
    /// Keeps one cached activation entry per device and application.
    /// </summary>
    internal override string InsertOrUpdateHyPASActivationCache
    {
      get
      {
        // MATCHING (device_id, application_id) overwrites the key and license flag of an existing
        // pair instead of adding a second row.
        return @"UPDATE OR INSERT INTO ""HyPASActivationCache""
                (""device_id""
                ,""application_id""
                ,""activation_key""
                ,""is_official_license_type"")
            VALUES
                (@device_id
                ,@application_id
                ,@activation_key
                ,@is_official_license_type)
            MATCHING (""device_id"", ""application_id"");";
      }
    }

    /// <summary>
    /// Returns the cached activations of every device.
    /// </summary>
    internal override string SelectHyPASActivationCache
    {
      get
      {
        // There is no device filter, so the caller must pick the rows it needs by device_id and
        // application_id.
        return @"SELECT *
              FROM ""HyPASActivationCache""";
      }
    }

    // SELECT - Получение информации о медиа-устройствах 
    internal override string SelectDeviceMediaInputs
    {
      get
      {
        // Reads the stored input sources of the device; there is no ORDER BY, so the order is not
        // fixed.
        return @"SELECT ""media_name""
                  ,""media_size""
                  ,""media_type""
                  ,""media_capacity""
                  ,""media_level""
              FROM ""DeviceMediaInput""
              WHERE ""device_id"" = @device_id";
      }
    }

    // DELETE 
    internal override string DeleteMediaInputs
    {
      get
      {
        // Removes all input rows of the device before a fresh set is inserted.
        return @"DELETE
              FROM ""DeviceMediaInput""
              WHERE ""device_id"" = @device_id";
      }
    }

    // INSERT - Вставка информации о медиа-устройстве 
    internal override string InserMediaInputTemplate
    {
      get
      {
        // Inserts one input source per call, binding the six values to the columns listed in the
        // same order.
        return @"INSERT INTO ""DeviceMediaInput""
                  (""device_id""
                  ,""media_name""
                  ,""media_size""
                  ,""media_type""
                  ,""media_capacity""
                  ,""media_level"")
              VALUES
                  (@device_id
                  ,@media_name
                  ,@media_size
                  ,@media_Type
                  ,@media_capacity
                  ,@media_level)";
      }
    }

    // SELECT - Получение информации о ремкомплекта девайса 
    internal override string SelectDeviceMaintenanceKit
    {
      get
      {
        // Reads the device's maintenance kit rows, with their counters and utilization as stored.
        return @"SELECT ""maintenance_kit_name""
                  ,""maintenance_kit_type""
                  ,""maintenance_kit_utilization""
                  ,""maintenance_kit_current_counter""
                  ,""maintenance_kit_preset_counter""
              FROM ""DeviceMaintenanceKit""
              WHERE ""device_id"" = @device_id";
      }
    }

    // DELETE 
    internal override string DeleteMaintenanceKit
    {
      get
      {
        // Removes every kit row of the device, so a later insert run replaces the list rather than
        // adding to it.
        return @"DELETE
              FROM ""DeviceMaintenanceKit""
              WHERE ""device_id"" = @device_id";
      }
    }

    // INSERT - Вставка информации о ремкомплекте девайса  
    internal override string InsertMaintenanceKitTemplate
    {
      get
      {
        // Inserts one maintenance kit per call, with values bound in the same order as the column
        // list.
        return @"INSERT INTO ""DeviceMaintenanceKit""
                  (""device_id""
                  ,""maintenance_kit_name""
                  ,""maintenance_kit_type""
                  ,""maintenance_kit_utilization""
                  ,""maintenance_kit_current_counter""
                  ,""maintenance_kit_preset_counter"")
              VALUES
                  (@device_id
                  ,@maintenance_kit_name
                  ,@maintenance_kit_type
                  ,@maintenance_kit_utilization
                  ,@maintenance_kit_current_counter
                  ,@maintenance_kit_preset_counter)";
      }
    }
  }
}
