/*
 * Holds the Firebird statement texts as compile-time constants in a class with no other members.
 * Its texts match the FirebirdQueryProvider overrides statement for statement. The two are
 * separate copies, so editing a statement here does not change the provider's text, and the
 * reverse is also true. Const strings are copied into the code that uses them when it is compiled.
 * The double-quoted case-sensitive identifiers and the UPDATE OR INSERT ... MATCHING upserts work
 * as they do in that provider.
 */
namespace VELRITIX.DataAccess.Data.DeviceSettings.Query
{
    /// <summary>
    /// The firebird SQL queries.
    /// </summary>
    internal sealed class QueriesFirebird
    {
        /// <summary>
        /// Инструкция для получения настроек для конкретного устройства.
        /// </summary>
        internal const string SelectDeviceSettings = @"SELECT ""values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Инструкция для получения расширенных настроек для конкретного устройства.
        /// </summary>
        internal const string SelectAdvancedDeviceSettings = @"SELECT ""advanced_values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Инструкция для вставки или обновления значений настроек для конкретного устройства.
        /// </summary>
        internal const string InsertOrUpdateDeviceSettings = @"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""values"")
              VALUES (@device_id, @values)
              MATCHING (""device_id"")";

        /// <summary>
        /// Инструкция для вставки или обновления значений расширенных настроек для конкретного устройства.
        /// </summary>
        internal const string InsertOrUpdateAdvancedDeviceSettings = @"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""advanced_values"")
            VALUES (@device_id, @values)
            MATCHING (""device_id"")";

        /// <summary>
        /// Инструкция для вставки или обновления выбранных в окне устройств.
        /// </summary>
        internal const string InsertOrUpdateFirmwares = @"UPDATE OR INSERT INTO ""DeviceFirmware""(""device_id"", ""fax_firmware_port1"", ""fax_firmware_port2"", ""nic_firmware"", ""color1_firmware"", ""color2_firmware"") 
            VALUES (@device_id, @fax_firmware_port1, @fax_firmware_port2, @nic_firmware, @color1_firmware, @color2_firmware)
            MATCHING (""device_id"")";

        /// <summary>
        /// Инструкция для вставки или обновления возможностей устройства.
        /// </summary>
        internal const string InsertOrUpdateDeviceCapability = @"UPDATE OR INSERT INTO ""DeviceCapability""(""device_id"", ""support_finisher"", ""support_fiery"", ""sleep_level"", ""support_duplexer"")
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)
            MATCHING (""device_id"")";

        /// <summary>
        /// Инструкция для получения свойств устройств, выбранных в окне.
        /// </summary>
        internal const string SelectDeviceSettingsProperties = @"SELECT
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
        /// Lists ten columns and ten placeholders, which are the names
        /// DbParamsHelper.InsertMessageBoardItem creates. The id is inserted as supplied, not
        /// generated.
        /// </summary>
        internal const string InsertMessageBoardItem = @"INSERT INTO ""MessageBoardItem""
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
        /// FOR UPDATE WITH LOCK holds the selected Device row locked until the transaction ends. A
        /// device_id with no row returns nothing and takes no lock.
        /// </summary>
        internal const string SelectForUpdateDeviceId = @"SELECT ""device_id"" 
            FROM ""Device"" 
            WHERE ""device_id"" = @device_id 
            FOR UPDATE WITH LOCK;";

        /// <summary>
        /// Deletes only the items of the given device, unlike DeleteMessageBoardHistory, which has
        /// no WHERE clause.
        /// </summary>
        internal const string DeleteMessageBoardItems = @"DELETE
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Инструкция для вставки или обновления настроек доски сообщений для конкретного устройства.
        /// </summary>
        internal const string InsertOrUpdateDeviceMessageBoard = @"UPDATE OR INSERT INTO ""DeviceMessageBoard""(""device_id"", ""enabled"")
            VALUES(@device_id, @enabled)
            MATCHING(""device_id"")";

        /// <summary>
        /// A device never written by InsertOrUpdateDeviceMessageBoard yields no row, not a false
        /// value.
        /// </summary>
        internal const string SelectDeviceMessageBoard = @"SELECT ""enabled""
            FROM ""DeviceMessageBoard""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Returns one device's items in ascending priority order, with all columns.
        /// </summary>
        internal const string SelectMessageBoardItems = @"SELECT *
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id
            ORDER BY ""priority""";

        /// <summary>
        /// Returns history rows of all devices, newest insert_date first.
        /// </summary>
        internal const string SelectMessageHistory = @"SELECT *
            FROM ""MessageBoardHistory""
            ORDER BY ""insert_date"" DESC";

        /// <summary>
        /// Has no WHERE clause, so it removes every history row at once.
        /// </summary>
        internal const string DeleteMessageBoardHistory = @"DELETE
            FROM ""MessageBoardHistory""";

        /// <summary>
        /// No device column is written. The insert_date value comes from SendTime in
        /// DbParamsHelper.CreateMessageHistoryDbParams.
        /// </summary>
        internal const string InsertMessageHistory = @"INSERT INTO ""MessageBoardHistory""
               (""title""
               ,""body""
               ,""insert_date"")
            VALUES
               (@title
               ,@body
               ,@insert_date)";

        internal const string SelectMessageBoardItemsByIds = @" SELECT * FROM ""MessageBoardItem""
                WHERE ""id"" In (@ids)";
    }
}
