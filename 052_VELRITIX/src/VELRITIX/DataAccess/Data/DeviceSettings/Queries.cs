/*
 * Holds the SQL text used to read and write per-device settings, firmware, capability flags and
 * message-board data. Every "InsertOrUpdate" query first tries an UPDATE keyed on device_id. When
 * @@ROWCOUNT shows that no row matched, it INSERTs a new one, so each device has at most one row
 * per table through these statements. SelectForUpdateDeviceId takes an update lock on the device
 * row. A caller can run it first inside a transaction so that the message-board statements that
 * follow run one device at a time.
 */
namespace VELRITIX.DataAccess.Data.DeviceSettings
{
    internal sealed class Queries
    {
        /// <summary>
        /// Basic and advanced settings share one DeviceSettingsTaskInfo row per device_id, in
        /// separate columns. This query returns only the basic [values] column.
        /// </summary>
        internal const string SelectDeviceSettings =
            "SELECT [values] FROM [DeviceSettingsTaskInfo] " +
            " WHERE device_id=@device_id";


        internal const string SelectAdvancedDeviceSettings =
           "SELECT [advanced_values] FROM [DeviceSettingsTaskInfo] " +
           " WHERE device_id=@device_id";

        /// <summary>
        /// If the UPDATE touches no row, the INSERT fills only device_id and [values].
        /// [advanced_values] then takes its column default until
        /// InsertOrUpdateAdvancedDeviceSettings writes it.
        /// </summary>
        internal const string InsertOrUpdateDeviceSettings = @"UPDATE [DeviceSettingsTaskInfo] SET [values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [values]) VALUES (@device_id, @values)";


        internal const string InsertOrUpdateAdvancedDeviceSettings = @"UPDATE [DeviceSettingsTaskInfo] SET [advanced_values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [advanced_values]) VALUES (@device_id, @values)";

        /// <summary>
        /// All five firmware columns are overwritten on every call. A NULL passed for one port
        /// replaces whatever was stored for it.
        /// </summary>
        internal const string InsertOrUpdateFirmwares = @"UPDATE [DeviceFirmware] SET 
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
        /// Same update-then-insert shape as the firmware query. Each call replaces all four
        /// capability columns for the device.
        /// </summary>
        internal const string InsertOrUpdateDeviceCapability = @"UPDATE [DeviceCapability] SET
                support_finisher = @support_finisher,
                support_fiery = @support_fiery,
                sleep_level = @sleep_level,
                support_duplexer = @support_duplexer
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceCapability]([device_id], [support_finisher], [support_fiery], [sleep_level], [support_duplexer])
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)";

        /// <summary>
        /// The INNER JOIN drops devices that have no DeviceBaseInfo row. The LEFT JOINs keep
        /// devices that lack firmware or capability rows and return NULL in those columns.
        /// </summary>
        internal const string SelectDeviceSettingsProperties = @"SELECT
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

        // MESSAGE BOARD
        internal const string InsertMessageBoardItem =
            @"INSERT INTO [dbo].[MessageBoardItem]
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
        /// UPDLOCK holds an update lock on the matching Device row until the surrounding
        /// transaction ends. A second transaction running this for the same device_id waits. The
        /// query returns no row when the device does not exist.
        /// </summary>
        internal const string SelectForUpdateDeviceId = "SELECT device_id FROM Device WITH (UPDLOCK) WHERE device_id = @device_id";

        /// <summary>
        /// Removes every item for the device. Followed by InsertMessageBoardItem calls, it replaces
        /// the device's whole item set.
        /// </summary>
        internal const string DeleteMessageBoardItems = 
            @"DELETE FROM [MessageBoardItem] WHERE [device_id] = @device_id";

        internal const string InsertOrUpdateDeviceMessageBoard =
            @"UPDATE [DeviceMessageBoard] SET
                [enabled] = @enabled
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceMessageBoard]([device_id], [enabled])
            VALUES (@device_id, @enabled)";

        internal const string SelectDeviceMessageBoard = @"SELECT enabled FROM DeviceMessageBoard
                WHERE device_id = @device_id";

        /// <summary>
        /// Items come back in ascending [priority] order. Ties have no defined order.
        /// </summary>
        internal const string SelectMessageBoardItems = @"SELECT * FROM MessageBoardItem
                WHERE device_id = @device_id
                ORDER BY [priority]";

        /// <summary>
        /// Newest history entries come first.
        /// </summary>
        internal const string SelectMessageHistory = @"SELECT * FROM [MessageBoardHistory]
                ORDER BY [insert_date] DESC";

        /// <summary>
        /// There is no WHERE clause, so this empties the entire MessageBoardHistory table.
        /// </summary>
        internal const string DeleteMessageBoardHistory =
            @"DELETE FROM [MessageBoardHistory]";

        internal const string InsertMessageHistory =
            @"INSERT INTO [dbo].[MessageBoardHistory]
               ([title]
               ,[body]
               ,[insert_date])
            VALUES
               (@title
               ,@body
               ,@insert_date)";

        /// <summary>
        /// Matches items by id alone, without filtering on device_id.
        /// </summary>
        internal const string SelectMessageBoardItemsByIds =
            @"SELECT * FROM MessageBoardItem
                WHERE id In (@ids)";
    }
}
