/*
 * Supplies the Firebird form of each statement that QueryProvider declares, so code holding a
 * QueryProvider gets Firebird SQL without naming the database. Table and column names are in
 * double quotes, which Firebird treats as exact, case-sensitive identifiers, so the lowercase
 * names must be written exactly as the tables define them. Upserts use Firebird's UPDATE OR INSERT
 * ... MATCHING, which updates the row whose device_id matches or inserts one when none does. An
 * update this way changes only the listed columns. The placeholders follow the parameter names
 * built in DbParamsHelper.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.DeviceSettings.Query
{
    /// <summary>
    /// The firebird SQL queries.
    /// </summary>
    internal sealed class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// FOR UPDATE WITH LOCK locks the selected Device row until the transaction ends, so other
        /// transactions that try to change or lock it must wait or fail. It has effect only inside
        /// a transaction. A device_id with no row returns an empty result and locks nothing.
        /// </summary>
        internal override string SelectForUpdateDeviceId => @"SELECT ""device_id"" 
            FROM ""Device"" 
            WHERE ""device_id"" = @device_id 
            FOR UPDATE WITH LOCK;";

        /// <summary>
        /// Has no WHERE clause, so it empties the whole MessageBoardHistory table, not the entries
        /// of one device.
        /// </summary>
        internal override string DeleteMessageBoardHistory => @"DELETE
            FROM ""MessageBoardHistory""";

        /// <summary>
        /// Removes every item of one device. Together with InsertMessageBoardItem, it lets that
        /// device's list be rewritten by deleting and then inserting again.
        /// </summary>
        internal override string DeleteMessageBoardItems => @"DELETE
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// The id is taken from the caller and not generated here. All ten placeholders must be
        /// bound, as DbParamsHelper.InsertMessageBoardItem does.
        /// </summary>
        internal override string InsertMessageBoardItem => @"INSERT INTO ""MessageBoardItem""
               (""device_id""
               ,""id""
               ,""title""
               ,""body""
               ,""priority""
               ,""device_to_show""
               ,""message_type""
               ,""place_to_show""
               ,""priority_show""
               ,""last_update"")
            VALUES
               (@device_id
               ,@id
               ,@title
               ,@body
               ,@priority
               ,@device_to_show
               ,@message_type
               ,@place_to_show
               ,@priority_show
               ,@last_update)";

        /// <summary>
        /// History rows carry no device_id, so the history is not split by device.
        /// </summary>
        internal override string InsertMessageHistory => @"INSERT INTO ""MessageBoardHistory""
               (""title""
               ,""body""
               ,""insert_date"")
            VALUES
               (@title
               ,@body
               ,@insert_date)";

        /// <summary>
        /// Инструкция для вставки или обновления значений расширенных настроек для конкретного устройства.
        /// </summary>
        internal override string InsertOrUpdateAdvancedDeviceSettings => @"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""advanced_values"")
            VALUES (@device_id, @values)
            MATCHING (""device_id"")";

        /// <summary>
        /// Инструкция для вставки или обновления возможностей устройства.
        /// </summary>
        internal override string InsertOrUpdateDeviceCapability => @"UPDATE OR INSERT INTO ""DeviceCapability""(""device_id"", ""support_finisher"", ""support_fiery"", ""sleep_level"", ""support_duplexer"")
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)
            MATCHING (""device_id"")";

        /// <summary>
        /// Writes only the enabled column of the device's row. Reading it back is done by
        /// SelectDeviceMessageBoard.
        /// </summary>
        internal override string InsertOrUpdateDeviceMessageBoard => @"UPDATE OR INSERT INTO ""DeviceMessageBoard""(""device_id"", ""enabled"")
            VALUES(@device_id, @enabled)
            MATCHING(""device_id"")";

        /// <summary>
        /// Инструкция для вставки или обновления значений настроек для конкретного устройства.
        /// </summary>
        internal override string InsertOrUpdateDeviceSettings => @"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""values"")
              VALUES (@device_id, @values)
              MATCHING (""device_id"")";

        /// <summary>
        /// Инструкция для вставки или обновления выбранных в окне устройств.
        /// </summary>
        internal override string InsertOrUpdateFirmwares => @"UPDATE OR INSERT INTO ""DeviceFirmware""(""device_id"", ""fax_firmware_port1"", ""fax_firmware_port2"", ""nic_firmware"", ""color1_firmware"", ""color2_firmware"") 
            VALUES (@device_id, @fax_firmware_port1, @fax_firmware_port2, @nic_firmware, @color1_firmware, @color2_firmware)
            MATCHING (""device_id"")";

        /// <summary>
        /// Инструкция для получения расширенных настроек для конкретного устройства.
        /// </summary>
        internal override string SelectAdvancedDeviceSettings => @"SELECT ""advanced_values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Returns no row for a device that has never been written by
        /// InsertOrUpdateDeviceMessageBoard, so that case shows up as an empty result, not as a
        /// false value.
        /// </summary>
        internal override string SelectDeviceMessageBoard => @"SELECT ""enabled""
            FROM ""DeviceMessageBoard""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Инструкция для получения настроек для конкретного устройства.
        /// </summary>
        internal override string SelectDeviceSettings => @"SELECT ""values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Инструкция для получения свойств устройств, выбранных в окне.
        /// </summary>
        internal override string SelectDeviceSettingsProperties => @"SELECT
                d.""device_id"",
                dbi.""model_name"",
                dbi.""base_model_name"",
                f.""fax_firmware_port1"",
                f.""fax_firmware_port2"",
                f.""color1_firmware"",
                f.""color2_firmware"",
                c.""is_scan_extension_activated"",
                c.""is_pdf_searchable"",
                c.""is_wifi_connected""
            FROM ""Device"" AS d
            INNER JOIN ""DeviceBaseInfo"" AS dbi
                ON d.""device_id"" = dbi.""device_id""
            LEFT JOIN ""DeviceFirmware"" AS f
                ON d.""device_id"" = f.""device_id""
            LEFT JOIN ""DeviceCapability"" AS c
                ON d.""device_id"" = c.""device_id""
            WHERE d.""device_id"" IN (@deviceIds)";

        /// <summary>
        /// Items come back in ascending priority, lowest value first. SELECT * returns the columns
        /// in the order of the table definition.
        /// </summary>
        internal override string SelectMessageBoardItems => @"SELECT *
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id
            ORDER BY ""priority""";

        /// <summary>
        /// Returns the history of all devices, newest insert_date first.
        /// </summary>
        internal override string SelectMessageHistory => @"SELECT *
            FROM ""MessageBoardHistory""
            ORDER BY ""insert_date"" DESC";

        internal override string SelectMessageBoardItemsByIds => @" SELECT * FROM ""MessageBoardItem""
                WHERE ""id"" In (@ids)";
    }
}
