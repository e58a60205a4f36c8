/*
 * Supplies the Microsoft SQL Server form of each statement that QueryProvider declares. It uses
 * the same placeholder names as the Firebird provider, so one parameter set from DbParamsHelper
 * fits either provider. Identifiers are bracketed or bare instead of double-quoted. T-SQL has no
 * UPDATE OR INSERT, so each upsert is a batch: it runs an UPDATE and then, when @@ROWCOUNT shows
 * no row was touched, an INSERT with the same values.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.DeviceSettings.Query
{
    /// <summary>
    /// The MS SQL Queries.
    /// </summary>
    internal sealed class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// The UPDLOCK hint takes an update lock on the matching Device row and holds it until the
        /// transaction ends, so a second caller asking for the same lock waits. Outside an explicit
        /// transaction the lock is released as soon as this statement finishes. A missing device_id
        /// returns no row and locks nothing.
        /// </summary>
        internal override string SelectForUpdateDeviceId => @"SELECT device_id FROM Device WITH (UPDLOCK) WHERE device_id = @device_id";

        /// <summary>
        /// Has no WHERE clause, so it clears the whole history table, as the Firebird text does.
        /// </summary>
        internal override string DeleteMessageBoardHistory => @"DELETE FROM [MessageBoardHistory]";

        /// <summary>
        /// Deletes only the items whose device_id matches, leaving those of other devices alone.
        /// </summary>
        internal override string DeleteMessageBoardItems => @"DELETE FROM [MessageBoardItem] WHERE [device_id] = @device_id";

        /// <summary>
        /// Names the dbo schema explicitly. Its ten placeholders are the ones
        /// DbParamsHelper.InsertMessageBoardItem creates, and the id is inserted as given.
        /// </summary>
        internal override string InsertMessageBoardItem => @"INSERT INTO [dbo].[MessageBoardItem]
               ([device_id]
               ,[id]
               ,[title]
               ,[body]
               ,[priority]
               ,[device_to_show]
               ,[message_type]
               ,[place_to_show]
               ,[priority_show]
               ,[last_update])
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
        /// History rows hold only title, body and insert_date and have no device column.
        /// </summary>
        internal override string InsertMessageHistory => @"INSERT INTO [dbo].[MessageBoardHistory]
               ([title]
               ,[body]
               ,[insert_date])
            VALUES
               (@title
               ,@body
               ,@insert_date)";

        /// <summary>
        /// Инструкция для вставки или обновления значений расширенных настроек для конкретного устройства.
        /// </summary>
        internal override string InsertOrUpdateAdvancedDeviceSettings => @"UPDATE [DeviceSettingsTaskInfo] SET [advanced_values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [advanced_values]) VALUES (@device_id, @values)";

        /// <summary>
        /// Инструкция для вставки или обновления возможностей устройства.
        /// </summary>
        internal override string InsertOrUpdateDeviceCapability => @"UPDATE [DeviceCapability] SET
                support_finisher = @support_finisher,
                support_fiery = @support_fiery,
                sleep_level = @sleep_level,
                support_duplexer = @support_duplexer
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceCapability]([device_id], [support_finisher], [support_fiery], [sleep_level], [support_duplexer])
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)";

        internal override string InsertOrUpdateDeviceMessageBoard => @"UPDATE [DeviceMessageBoard] SET
                [enabled] = @enabled
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceMessageBoard]([device_id], [enabled])
            VALUES (@device_id, @enabled)";

        /// <summary>
        /// Инструкция для вставки или обновления значений настроек для конкретного устройства.
        /// </summary>
        internal override string InsertOrUpdateDeviceSettings => @"UPDATE [DeviceSettingsTaskInfo] SET [values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [values]) VALUES (@device_id, @values)";

        /// <summary>
        /// Инструкция для вставки или обновления выбранных в окне устройств.
        /// </summary>
        internal override string InsertOrUpdateFirmwares => @"UPDATE [DeviceFirmware] SET 
                fax_firmware_port1 = @fax_firmware_port1,
                fax_firmware_port2 = @fax_firmware_port2,
                nic_firmware = @nic_firmware,
                color1_firmware = @color1_firmware,
                color2_firmware = @color2_firmware
            WHERE device_id = @device_id
            
            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceFirmware]([device_id], [fax_firmware_port1], [fax_firmware_port2], [nic_firmware], [color1_firmware], [color2_firmware]) 
            VALUES (@device_id, @fax_firmware_port1, @fax_firmware_port2, @nic_firmware, @color1_firmware, @color2_firmware)";

        /// <summary>
        /// Инструкция для получения расширенных настроек для конкретного устройства.
        /// </summary>
        internal override string SelectAdvancedDeviceSettings => @"SELECT [advanced_values] FROM [DeviceSettingsTaskInfo]  WHERE device_id=@device_id";

        /// <summary>
        /// Инструкция для получения значений конфигурации сообщений для устройства
        /// </summary>
        internal override string SelectDeviceMessageBoard => $@"SELECT enabled FROM DeviceMessageBoard
                WHERE device_id = @device_id";

        /// <summary>
        /// Инструкция для получения настроек для конкретного устройства.
        /// </summary>
        internal override string SelectDeviceSettings => @"SELECT [values] FROM [DeviceSettingsTaskInfo]  WHERE device_id=@device_id";

        /// <summary>
        /// Инструкция для получения свойств устройств, выбранных в окне.
        /// </summary>
        internal override string SelectDeviceSettingsProperties => @"SELECT
                d.device_id,
                dbi.model_name,
                dbi.base_model_name,
                f.fax_firmware_port1,
                f.fax_firmware_port2,
                f.color1_firmware,
                f.color2_firmware,
                c.is_scan_extension_activated,
                c.is_pdf_searchable,
                c.is_wifi_connected
            FROM Device AS d
            INNER JOIN DeviceBaseInfo AS dbi
                ON d.device_id = dbi.device_id
            LEFT JOIN DeviceFirmware AS f
                ON d.device_id = f.device_id
            LEFT JOIN DeviceCapability AS c
                ON d.device_id = c.device_id
            WHERE d.device_id IN (@deviceIds)";

        /// <summary>
        /// Items are ordered by priority ascending. SELECT * returns every column in table order.
        /// </summary>
        internal override string SelectMessageBoardItems => @"SELECT * FROM MessageBoardItem
                WHERE device_id = @device_id
                ORDER BY [priority]";

        /// <summary>
        /// Returns the history of all devices, most recent insert_date first.
        /// </summary>
        internal override string SelectMessageHistory => @"SELECT * FROM [MessageBoardHistory]
                ORDER BY [insert_date] DESC";

        internal override string SelectMessageBoardItemsByIds => @"SELECT * FROM MessageBoardItem
                WHERE id In (@ids)";
    }
}
