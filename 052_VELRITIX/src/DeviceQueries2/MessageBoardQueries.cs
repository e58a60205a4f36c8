/*
 * Supplies the SQL text for storing device message boards, settings-task values, firmware,
 * capabilities and device details, in two dialects: SQL Server and Firebird. QueryProviderBase2
 * declares one parameterless method per statement. MsSqlQueryProvider3 and FirebirdQueryProvider2
 * each return their own dialect's text, and MsSqlQueries and FirebirdQueries hold the same
 * statements as constants. Both dialects bind the same parameter names, so a caller builds one
 * parameter set and runs it against whichever provider it holds. SQL Server upserts are an UPDATE
 * followed by a conditional INSERT, while Firebird uses UPDATE OR INSERT ... MATCHING.
 * MessageBoardDataAccess runs LockDeviceSql inside its transaction before it writes a device's
 * message board.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.Common;

namespace DeviceQueries2
{
    #region base query class
    abstract class QueryProviderBase2 : IQueryProviderType
    {
        #region Common
        /// <summary>
        /// Must report exactly one affected row, whether the device's row is inserted or updated,
        /// because MessageBoardDataAccess treats any other count as a failed save.
        /// </summary>
        internal abstract string UpsertMessageBoardSql();
        internal abstract string SelectMessageBoardEnabledSql();
        /// <summary>
        /// Returns a row-locking SELECT on Device. Run inside an open transaction, it holds that
        /// device's row until commit, so two saves for the same device run one after the other.
        /// </summary>
        internal abstract string LockDeviceSql();
        /// <summary>
        /// Removes all items of one device. It runs before InsertMessageItemSql, so a save replaces
        /// the device's item set instead of adding to it.
        /// </summary>
        internal abstract string DeleteMessageItemsSql();
        internal abstract string InsertMessageItemSql();
        /// <summary>
        /// Returns the device's items in ascending priority order.
        /// </summary>
        internal abstract string SelectMessageItemsSql();

        /// <summary>
        /// History rows carry no device_id, so this select and the matching delete cover the whole
        /// table for all devices.
        /// </summary>
        internal abstract string SelectMessageHistorySql();
        internal abstract string DeleteMessageHistorySql();
        internal abstract string InsertMessageHistorySql();

        internal abstract string SelectItemsByIdsSql();
        #endregion

        #region SettingsTaskInfo
        internal abstract string UpsertAdvancedValuesSql();
        internal abstract string UpsertValuesSql();

        internal abstract string SelectAdvancedValuesSql();
        internal abstract string SelectValuesSql();
        #endregion

        #region BaseInfo
        internal abstract string SelectDeviceDetailsSql();
        #endregion

        #region DeviceFirmware

        /// <summary>
        /// Overwrites every firmware column of the device's single row, or creates that row.
        /// </summary>
        internal abstract string UpsertFirmwareSql();
        #region DeviceCapability

        internal abstract string UpsertCapabilitySql();

        #endregion

        #endregion

    }
    #endregion

    #region MSSQL constants
    /// <summary>
    /// Holds the same SQL Server statements that MsSqlQueryProvider3 returns, kept as compile-time
    /// constants.
    /// </summary>
    internal sealed class MsSqlQueries
    {
        /// <summary>
        /// values is bracketed because VALUES is a reserved word in T-SQL.
        /// </summary>
        internal const string SelectValuesSql = @"SELECT [values] FROM [DeviceSettingsTaskInfo]  WHERE device_id=@device_id";

        internal const string SelectAdvancedValuesSql = @"SELECT [advanced_values] FROM [DeviceSettingsTaskInfo]  WHERE device_id=@device_id";

        internal const string UpsertValuesSql = @"UPDATE [DeviceSettingsTaskInfo] SET [values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [values]) VALUES (@device_id, @values)";

        internal const string UpsertAdvancedValuesSql = @"UPDATE [DeviceSettingsTaskInfo] SET [advanced_values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [advanced_values]) VALUES (@device_id, @values)";

        /// <summary>
        /// All five firmware columns are overwritten on every call, so every parameter must be
        /// bound, including ones whose value did not change.
        /// </summary>
        internal const string UpsertFirmwareSql = @"UPDATE [DeviceFirmware] SET 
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
        /// Same UPDATE-then-INSERT shape as the firmware upsert; all four capability columns are
        /// written together.
        /// </summary>
        internal const string UpsertCapabilitySql = @"UPDATE [DeviceCapability] SET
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
        /// devices that have no firmware or capability row and return NULL for those columns.
        /// </summary>
        internal const string SelectDeviceDetailsSql = @"SELECT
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
        /// The column list and the parameter names line up one to one. The id value comes from the
        /// caller and is not generated by the database here.
        /// </summary>
        internal const string InsertMessageItemSql = @"INSERT INTO [dbo].[MessageBoardItem]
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
        /// UPDLOCK takes an update lock on the selected Device row, which lasts until the
        /// surrounding transaction ends. A second transaction running this query for the same
        /// device waits until then.
        /// </summary>
        internal const string LockDeviceSql = @"SELECT device_id FROM Device WITH (UPDLOCK) WHERE device_id = @device_id";

        /// <summary>
        /// Zero affected rows is a normal result here, for example when a device is saved for the
        /// first time.
        /// </summary>
        internal const string DeleteMessageItemsSql = @"DELETE FROM [MessageBoardItem] WHERE [device_id] = @device_id";

        /// <summary>
        /// Inserts a row only when the UPDATE matched none, so the device ends up with one enabled
        /// flag either way.
        /// </summary>
        internal const string UpsertMessageBoardSql = @"UPDATE [DeviceMessageBoard] SET
                [enabled] = @enabled
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceMessageBoard]([device_id], [enabled])
            VALUES (@device_id, @enabled)";

        /// <summary>
        /// A regular (non-verbatim) literal: \r\n is an escape for a line break, and the statement
        /// reads the same as the verbatim forms elsewhere.
        /// </summary>
        internal const string SelectMessageBoardEnabledSql = "SELECT enabled FROM DeviceMessageBoard\r\n                WHERE device_id = @device_id";

        /// <summary>
        /// The sort is ascending, so the lowest priority value comes first.
        /// </summary>
        internal const string SelectMessageItemsSql = @"SELECT * FROM MessageBoardItem
                WHERE device_id = @device_id
                ORDER BY [priority]";

        /// <summary>
        /// DESC on insert_date returns the newest history entry first.
        /// </summary>
        internal const string SelectMessageHistorySql = @"SELECT * FROM [MessageBoardHistory]
                ORDER BY [insert_date] DESC";

        /// <summary>
        /// Has no WHERE clause and empties the entire history table.
        /// </summary>
        internal const string DeleteMessageHistorySql = @"DELETE FROM [MessageBoardHistory]";

        /// <summary>
        /// Only title, body and insert_date are stored; insert_date is the column the history
        /// select sorts on.
        /// </summary>
        internal const string InsertMessageHistorySql = @"INSERT INTO [dbo].[MessageBoardHistory]
               ([title]
               ,[body]
               ,[insert_date])
            VALUES
               (@title
               ,@body
               ,@insert_date)";

        internal const string SelectItemsByIdsSql = @"SELECT * FROM MessageBoardItem
                WHERE id In (@ids)";
    }
    #endregion

    #region Firebird constants
    /// <summary>
    /// Firebird counterparts of the SQL Server statements. Double-quoted identifiers are
    /// case-sensitive in Firebird, so the quoted names must match the table and column names
    /// exactly. In a verbatim C# string each "" produces one " character.
    /// </summary>
    internal sealed class FirebirdQueries
    {
        internal const string SelectValuesSql = @"SELECT ""values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";

        internal const string SelectAdvancedValuesSql = @"SELECT ""advanced_values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";

        internal const string UpsertValuesSql = @"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""values"")
              VALUES (@device_id, @values)
              MATCHING (""device_id"")";

        internal const string UpsertAdvancedValuesSql = @"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""advanced_values"")
            VALUES (@device_id, @values)
            MATCHING (""device_id"")";

        internal const string UpsertFirmwareSql = @"UPDATE OR INSERT INTO ""DeviceFirmware""(""device_id"", ""fax_firmware_port1"", ""fax_firmware_port2"", ""nic_firmware"", ""color1_firmware"", ""color2_firmware"") 
            VALUES (@device_id, @fax_firmware_port1, @fax_firmware_port2, @nic_firmware, @color1_firmware, @color2_firmware)
            MATCHING (""device_id"")";

        internal const string UpsertCapabilitySql = @"UPDATE OR INSERT INTO ""DeviceCapability""(""device_id"", ""support_finisher"", ""support_fiery"", ""sleep_level"", ""support_duplexer"")
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)
            MATCHING (""device_id"")";

        internal const string SelectDeviceDetailsSql = @"SELECT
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

        internal const string InsertMessageItemSql = @"INSERT INTO ""MessageBoardItem""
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
        /// FOR UPDATE WITH LOCK locks the row as it is fetched and keeps it locked for the rest of
        /// the transaction, the Firebird counterpart of UPDLOCK.
        /// </summary>
        internal const string LockDeviceSql = @"SELECT ""device_id"" 
            FROM ""Device"" 
            WHERE ""device_id"" = @device_id 
            FOR UPDATE WITH LOCK;";

        internal const string DeleteMessageItemsSql = @"DELETE
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Same single-statement upsert form, keyed on device_id, for the enabled flag.
        /// </summary>
        internal const string UpsertMessageBoardSql = @"UPDATE OR INSERT INTO ""DeviceMessageBoard""(""device_id"", ""enabled"")
            VALUES(@device_id, @enabled)
            MATCHING(""device_id"")";

        internal const string SelectMessageBoardEnabledSql = @"SELECT ""enabled""
            FROM ""DeviceMessageBoard""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Quoted "priority" with no direction sorts ascending, matching the SQL Server version.
        /// </summary>
        internal const string SelectMessageItemsSql = @"SELECT *
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id
            ORDER BY ""priority""";

        internal const string SelectMessageHistorySql = @"SELECT *
            FROM ""MessageBoardHistory""
            ORDER BY ""insert_date"" DESC";

        /// <summary>
        /// Clears every history row; there is no per-device filter.
        /// </summary>
        internal const string DeleteMessageHistorySql = @"DELETE
            FROM ""MessageBoardHistory""";

        internal const string InsertMessageHistorySql = @"INSERT INTO ""MessageBoardHistory""
               (""title""
               ,""body""
               ,""insert_date"")
            VALUES
               (@title
               ,@body
               ,@insert_date)";

        internal const string SelectItemsByIdsSql = @" SELECT * FROM ""MessageBoardItem""
                WHERE ""id"" In (@ids)";
    }
    #endregion
}

namespace DeviceQueries
{
    using DeviceQueries2;

    #region MSSQL
    /// <summary>
    /// SQL Server provider. Each method returns the same text as the matching MsSqlQueries
    /// constant. The $@ strings contain no interpolation holes, so they are returned as written,
    /// but any brace added to this SQL would have to be doubled.
    /// </summary>
    sealed class MsSqlQueryProvider3 : QueryProviderBase2, IMsSqlQueryProviderType
    {
        #region MessageBoard

        #region Common
        internal override string UpsertMessageBoardSql()
        {
            return $@"UPDATE [DeviceMessageBoard] SET
                [enabled] = @enabled
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceMessageBoard]([device_id], [enabled])
            VALUES (@device_id, @enabled)";
        }

        internal override string SelectMessageBoardEnabledSql()
        {
            return "SELECT enabled FROM DeviceMessageBoard\r\n                WHERE device_id = @device_id";
        }

        /// <summary>
        /// Only holds the lock while a transaction is open. In autocommit mode the lock is released
        /// as soon as the statement finishes.
        /// </summary>
        internal override string LockDeviceSql()
        {
            return $@"SELECT device_id FROM Device WITH (UPDLOCK) WHERE device_id = @device_id";
        }

        internal override string DeleteMessageItemsSql()
        {
            return "DELETE FROM [MessageBoardItem] WHERE [device_id] = @device_id";
        }

        internal override string InsertMessageItemSql()
        {
            return $@"INSERT INTO [dbo].[MessageBoardItem]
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
        }

        internal override string SelectMessageItemsSql()
        {
            return $@"SELECT * FROM MessageBoardItem
                WHERE device_id = @device_id
                ORDER BY [priority]";
        }

        #endregion

        #region MessageBoardHistory

        internal override string SelectMessageHistorySql()
        {
            return $@"SELECT * FROM [MessageBoardHistory]
                ORDER BY [insert_date] DESC";
        }

        internal override string DeleteMessageHistorySql()
        {
            return $@"DELETE FROM [MessageBoardHistory]";
        }

        internal override string InsertMessageHistorySql()
        {
            return $@"INSERT INTO [dbo].[MessageBoardHistory]
               ([title]
               ,[body]
               ,[insert_date])
            VALUES
               (@title
               ,@body
               ,@insert_date)";
        }

        internal override string SelectItemsByIdsSql()
        {
            return $@"SELECT * FROM MessageBoardItem
                WHERE id In (@ids)";
        }
        #endregion
        #endregion
        #region SettingsTaskInfo
        /// <summary>
        /// On insert only advanced_values is set, and the UPDATE branch leaves values untouched.
        /// </summary>
        internal override string UpsertAdvancedValuesSql()
        {
            return $@"UPDATE [DeviceSettingsTaskInfo] SET [advanced_values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [advanced_values]) VALUES (@device_id, @values)";
        }

        internal override string UpsertValuesSql()
        {
            return $@"UPDATE [DeviceSettingsTaskInfo] SET [values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [values]) VALUES (@device_id, @values)";
        }

        internal override string SelectAdvancedValuesSql()
        {
            return $@"SELECT [advanced_values] FROM [DeviceSettingsTaskInfo]  WHERE device_id=@device_id";
        }

        internal override string SelectValuesSql()
        {
            return $@"SELECT [values] FROM [DeviceSettingsTaskInfo]  WHERE device_id=@device_id";
        }
        #endregion

        #region BaseInfo
        /// <summary>
        /// A plain verbatim string, not interpolated; the SQL matches
        /// MsSqlQueries.SelectDeviceDetailsSql.
        /// </summary>
        internal override string SelectDeviceDetailsSql()
        {
            return @"SELECT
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
        }
        #endregion

        #region DeviceFirmware
        internal override string UpsertFirmwareSql()
        {
            return $@"UPDATE [DeviceFirmware] SET 
                fax_firmware_port1 = @fax_firmware_port1,
                fax_firmware_port2 = @fax_firmware_port2,
                nic_firmware = @nic_firmware,
                color1_firmware = @color1_firmware,
                color2_firmware = @color2_firmware
            WHERE device_id = @device_id
            
            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceFirmware]([device_id], [fax_firmware_port1], [fax_firmware_port2], [nic_firmware], [color1_firmware], [color2_firmware]) 
            VALUES (@device_id, @fax_firmware_port1, @fax_firmware_port2, @nic_firmware, @color1_firmware, @color2_firmware)";
        }
        #endregion

        #region DeviceCapability
        internal override string UpsertCapabilitySql()
        {
            return $@"UPDATE [DeviceCapability] SET
                support_finisher = @support_finisher,
                support_fiery = @support_fiery,
                sleep_level = @sleep_level,
                support_duplexer = @support_duplexer
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceCapability]([device_id], [support_finisher], [support_fiery], [sleep_level], [support_duplexer])
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)";
        }
        #endregion
    }
    #endregion

    #region Firebird
    /// <summary>
    /// Firebird provider. Each method returns the same text as the matching FirebirdQueries
    /// constant, with the same parameter names as MsSqlQueryProvider3, so parameter building does
    /// not depend on the dialect.
    /// </summary>
    sealed class FirebirdQueryProvider2 : QueryProviderBase2, IFirebirdQueryProviderType
    {
        #region MessageBoard

        #region Common
        internal override string UpsertMessageBoardSql()
        {
            return $@"UPDATE OR INSERT INTO ""DeviceMessageBoard""(""device_id"", ""enabled"")
            VALUES(@device_id, @enabled)
            MATCHING(""device_id"")";
        }

        internal override string SelectMessageBoardEnabledSql()
        {
            return $@"SELECT ""enabled""
            FROM ""DeviceMessageBoard""
            WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Must run inside a transaction that was started before it, or the row lock has nothing to
        /// last until.
        /// </summary>
        internal override string LockDeviceSql()
        {
            return $@"SELECT ""device_id"" 
            FROM ""Device"" 
            WHERE ""device_id"" = @device_id 
            FOR UPDATE WITH LOCK;";
        }

        internal override string DeleteMessageItemsSql()
        {
            return $@"DELETE
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id";
        }

        internal override string InsertMessageItemSql()
        {
            return $@"INSERT INTO ""MessageBoardItem""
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
        }

        internal override string SelectMessageItemsSql()
        {
            return $@"SELECT *
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id
            ORDER BY ""priority""";
        }

        #endregion

        #region MessageBoardHistory

        internal override string SelectMessageHistorySql()
        {
            return $@"SELECT *
            FROM ""MessageBoardHistory""
            ORDER BY ""insert_date"" DESC";
        }

        internal override string DeleteMessageHistorySql()
        {
            return $@"DELETE
            FROM ""MessageBoardHistory""";
        }

        internal override string InsertMessageHistorySql()
        {
            return $@"INSERT INTO ""MessageBoardHistory""
               (""title""
               ,""body""
               ,""insert_date"")
            VALUES
               (@title
               ,@body
               ,@insert_date)";
        }
        /// <summary>
        /// The leading space in the text has no effect on the statement.
        /// </summary>
        internal override string SelectItemsByIdsSql()
        {
            return $@" SELECT * FROM ""MessageBoardItem""
                WHERE ""id"" In (@ids)";
        }
        #endregion
        #endregion

        #region SettingsTaskInfo
        internal override string UpsertAdvancedValuesSql()
        {
            return $@"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""advanced_values"")
            VALUES (@device_id, @values)
            MATCHING (""device_id"")";
        }

        /// <summary>
        /// When a device already has a row, only its values column changes; advanced_values keeps
        /// its stored content.
        /// </summary>
        internal override string UpsertValuesSql()
        {
            return $@"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""values"")
              VALUES (@device_id, @values)
              MATCHING (""device_id"")";
        }

        internal override string SelectAdvancedValuesSql()
        {
            return $@"SELECT ""advanced_values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";
        }

        internal override string SelectValuesSql()
        {
            return $@"SELECT ""values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";
        }
        #endregion

        #region BaseInfo
        internal override string SelectDeviceDetailsSql()
        {
            return @"SELECT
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
        }
        #endregion

        #region DeviceFirmware
        internal override string UpsertFirmwareSql()
        {
            return $@"UPDATE OR INSERT INTO ""DeviceFirmware""(""device_id"", ""fax_firmware_port1"", ""fax_firmware_port2"", ""nic_firmware"", ""color1_firmware"", ""color2_firmware"") 
            VALUES (@device_id, @fax_firmware_port1, @fax_firmware_port2, @nic_firmware, @color1_firmware, @color2_firmware)
            MATCHING (""device_id"")";
        }
        #endregion

        #region DeviceCapability
        internal override string UpsertCapabilitySql()
        {
            return $@"UPDATE OR INSERT INTO ""DeviceCapability""(""device_id"", ""support_finisher"", ""support_fiery"", ""sleep_level"", ""support_duplexer"")
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)
            MATCHING (""device_id"")";
        }
        #endregion
    }
    #endregion
}
