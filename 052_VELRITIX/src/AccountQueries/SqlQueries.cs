/*
 * Holds the Firebird SQL used to store per-device account counters, restrictions, media and device
 * settings, to page and sort accounts, and to maintain a tree of folders and saved account views,
 * plus static builders for statements whose shape depends on input. Most constants run as they
 * are, with parameters the caller binds; some are prefixes, headers or block fragments that a
 * caller or a builder here completes. The folder and view tree lives in AccountViewTree. Each row
 * there holds either a folder_id or a view_id, a parent_folder_id that is null at the root, and a
 * position among its siblings, which the block statements shift when items are created, moved or
 * re-parented. The builders only return text and keep no state, so executing it and binding the
 * generated parameter names is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Quartz.Util;

namespace AccountQueries
{
    internal class SqlQueries
    {
        /// <summary>
        /// The Insert constants end after the column list with a trailing space and carry no VALUES
        /// or SELECT part, so the caller must append one whose items follow this exact column
        /// order.
        /// </summary>
        internal const string InsertMediaSql = @"INSERT INTO ""AccountMedia""
                                                            (""device_id""
                                                            ,""media_id""
                                                            ,""paper_size""
                                                            ,""media_type"") ";
        /// <summary>
        /// Column-list prefix only, like the media insert above; each row pairs a device with a
        /// media type and its display name.
        /// </summary>
        internal const string InsertMediaListSql = @"INSERT INTO ""AccountMediaList""
                                                            (""device_id""
                                                            ,""media_type""
                                                            ,""media_name"") ";
        /// <summary>
        /// Column-list prefix for one account's counter row on one device; the appended values must
        /// follow this order of 39 columns, which ends with updated and the three-level colour
        /// counters.
        /// </summary>
        internal const string InsertCountersSql = @"INSERT INTO ""AccountCounters""
                                                            (""device_id""
                                                            ,""account_id""
                                                            ,""account_status""
                                                            ,""account_status_int""
                                                            ,""account_name""
                                                            ,""account_subname""
                                                            ,""print_total""
                                                            ,""print_fullcolor""
                                                            ,""print_singlecolor""
                                                            ,""print_monocolor""
                                                            ,""copy_total""
                                                            ,""copy_fullcolor""
                                                            ,""copy_singlecolor""
                                                            ,""copy_monocolor""
                                                            ,""fax_receive""
                                                            ,""scan_total""
                                                            ,""scan_copy""
                                                            ,""scan_fax""
                                                            ,""scan_other""
                                                            ,""fax_transmission_pages""
                                                            ,""fax_transmission_time""
                                                            ,""duplex_1_sided""
                                                            ,""duplex_2_sided""
                                                            ,""combine_none""
                                                            ,""combine_2_in_1""
                                                            ,""combine_4_in_1""
                                                            ,""ps_1""
                                                            ,""ps_2""
                                                            ,""ps_3""
                                                            ,""ps_4""
                                                            ,""ps_5""
                                                            ,""ps_other""
                                                            ,""updated""
                                                            ,""copy_fullcolor_level1""
                                                            ,""copy_fullcolor_level2""
                                                            ,""copy_fullcolor_level3""
                                                            ,""print_fullcolor_level1""
                                                            ,""print_fullcolor_level2""
                                                            ,""print_fullcolor_level3"") ";
        /// <summary>
        /// Column-list prefix for one account's restriction row, 13 columns; rows are keyed by the
        /// device_id and account_id pair, which the update and delete statements below also match
        /// on.
        /// </summary>
        internal const string InsertRestrictionsSql = @"INSERT INTO ""AccountRestrictions""
                                                            (""device_id""
                                                            ,""account_id""
                                                            ,""print_total_r""
                                                            ,""print_fullcolor_r""
                                                            ,""print_singlecolor_r""
                                                            ,""copy_total_r""
                                                            ,""copy_fullcolor_r""
                                                            ,""copy_singlecolor_r""
                                                            ,""scan_total_r""
                                                            ,""scan_other_r""
                                                            ,""fax_transmission_r""
                                                            ,""fax_transmission_port_r""
                                                            ,""total_counter"") ";
        /// <summary>
        /// Inserts only the key and the manage flag; the other device settings are written
        /// afterwards by UpdateDeviceSql, which matches the row on device_id alone.
        /// </summary>
        internal const string InsertDeviceSql = @"INSERT INTO ""AccountDevice"" (""device_id"",""manage"") ";
        /// <summary>
        /// Overwrites all twelve settings of one device row. A device_id with no row leaves the
        /// table unchanged, so the row must first exist through InsertDeviceSql or UpsertDeviceSql.
        /// </summary>
        internal const string UpdateDeviceSql = @"UPDATE ""AccountDevice"" 
              SET ""number_accounts"" = @numberAccounts,
                  ""limit_counter_unit"" = @limitCounterUnit,
                  ""limit_counter_max"" = @limitCounterMax,
                  ""account_mode_main"" = @accountModeMain,
                  ""account_mode"" = @accountMode,
                  ""error_report"" = @errorReport,
                  ""limit_report"" = @limitReport,
                  ""job_error"" = @jobError,
                  ""job_limit"" = @jobLimit,
                  ""print_permission"" = @printPermission,
                  ""copy_counter"" = @copyCounter,
                  ""management_type"" = @managementType
              WHERE ""device_id"" = @deviceId;";
        /// <summary>
        /// Firebird's UPDATE OR INSERT with MATCHING on device_id sets manage on the existing row,
        /// or creates a row holding only these two columns when none matches. Running it twice with
        /// the same id never creates a second row.
        /// </summary>
        internal const string UpsertDeviceSql = @"UPDATE OR INSERT INTO ""AccountDevice""
                (""device_id"", ""manage"")
              VALUES
                (@deviceId, @manage)
              MATCHING (""device_id"");";
        /// <summary>
        /// Rewrites every counter of one account on one device. The WHERE needs both keys, so an
        /// account_id present on several devices is updated only on the device given. Parameter
        /// names repeat the column names with underscores, unlike the camelCase names of the device
        /// statements.
        /// </summary>
        internal const string UpdateCountersSql = @"UPDATE ""AccountCounters"" 
              SET ""account_status"" = @account_status,
                  ""account_status_int"" = @account_status_int,
                  ""account_name"" = @account_name,
                  ""account_subname"" = @account_subname,
                  ""print_total"" = @print_total,
                  ""print_fullcolor"" = @print_fullcolor,
                  ""print_singlecolor"" = @print_singlecolor,
                  ""print_monocolor"" = @print_monocolor,
                  ""copy_total"" = @copy_total,
                  ""copy_fullcolor"" = @copy_fullcolor,
                  ""copy_singlecolor"" = @copy_singlecolor,
                  ""copy_monocolor"" = @copy_monocolor,
                  ""fax_receive"" = @fax_receive,
                  ""scan_total"" = @scan_total,
                  ""scan_copy"" = @scan_copy,
                  ""scan_fax"" = @scan_fax,
                  ""scan_other"" = @scan_other,
                  ""fax_transmission_pages"" = @fax_transmission_pages,
                  ""fax_transmission_time"" = @fax_transmission_time,
                  ""duplex_1_sided"" = @duplex_1_sided,
                  ""duplex_2_sided"" = @duplex_2_sided,
                  ""combine_none"" = @combine_none,
                  ""combine_2_in_1"" = @combine_2_in_1,
                  ""combine_4_in_1"" = @combine_4_in_1,
                  ""ps_1"" = @ps_1,
                  ""ps_2"" = @ps_2,
                  ""ps_3"" = @ps_3,
                  ""ps_4"" = @ps_4,
                  ""ps_5"" = @ps_5,
                  ""ps_other"" = @ps_other,
                  ""updated"" = @updated,
                  ""copy_fullcolor_level1"" = @copy_fullcolor_level1,
                  ""copy_fullcolor_level2"" = @copy_fullcolor_level2,
                  ""copy_fullcolor_level3"" = @copy_fullcolor_level3,
                  ""print_fullcolor_level1"" = @print_fullcolor_level1,
                  ""print_fullcolor_level2"" = @print_fullcolor_level2,
                  ""print_fullcolor_level3"" = @print_fullcolor_level3
              WHERE ""device_id"" = @device_id AND ""account_id"" = @account_id;";
        /// <summary>
        /// Same pairing rule as the counters update: one device and one account per execution, and
        /// no row is created when the pair is missing.
        /// </summary>
        internal const string UpdateRestrictionsSql = @"UPDATE ""AccountRestrictions"" 
              SET ""print_total_r"" = @print_total_r,
                  ""print_fullcolor_r"" = @print_fullcolor_r,
                  ""print_singlecolor_r"" = @print_singlecolor_r,
                  ""copy_total_r"" = @copy_total_r,
                  ""copy_fullcolor_r"" = @copy_fullcolor_r,
                  ""copy_singlecolor_r"" = @copy_singlecolor_r,
                  ""scan_total_r"" = @scan_total_r,
                  ""scan_other_r"" = @scan_other_r,
                  ""fax_transmission_r"" = @fax_transmission_r,
                  ""fax_transmission_port_r"" = @fax_transmission_port_r,
                  ""total_counter"" = @total_counter
              WHERE ""device_id"" = @device_id AND ""account_id"" = @account_id;";
        /// <summary>
        /// Both joins are LEFT, so a device with no base-info or network rows is still returned,
        /// with null model names or address. Each matching network interface row produces its own
        /// result row, so a device with two interfaces comes back twice with the same settings.
        /// </summary>
        internal const string SelectDeviceWithInfoSql = @"SELECT
                a.""device_id"",
                a.""manage"",
                a.""number_accounts"",
                a.""limit_counter_unit"",
                a.""limit_counter_max"",
                a.""account_mode_main"",
                a.""account_mode"",
                a.""error_report"",
                a.""limit_report"",
                a.""job_error"",
                a.""job_limit"",
                a.""print_permission"",
                a.""copy_counter"",
                a.""management_type"",
                dbi.""model_name"",
                dbi.""base_model_name"",
                dni.""ip_address""
            FROM ""AccountDevice"" AS a
            LEFT JOIN ""DeviceBaseInfo"" As dbi
                ON a.""device_id"" = dbi.""device_id""
            LEFT JOIN ""DeviceNetworkInterfaces"" As dni
                ON a.""device_id"" = dni.""device_id""
            WHERE a.""device_id"" = @deviceId;";
        internal const string SelectManagedDevicesSql = @"SELECT
                a.""device_id"",
                a.""manage"",
                a.""number_accounts"",
                a.""limit_counter_unit"",
                a.""limit_counter_max"",
                a.""account_mode_main"",
                a.""account_mode"",
                a.""error_report"",
                a.""limit_report"",
                a.""job_error"",
                a.""job_limit"",
                a.""print_permission"",
                a.""copy_counter"",
                a.""management_type"",
                dbi.""model_name"",
                dbi.""base_model_name""
            FROM ""AccountDevice"" AS a
            LEFT JOIN ""DeviceBaseInfo"" As dbi
                ON a.""device_id"" = dbi.""device_id""
            WHERE a.""manage"" = @manage;";
        /// <summary>
        /// Yields no row for a device without an AccountDevice entry, which differs from a row
        /// holding a null manage value.
        /// </summary>
        internal const string SelectDeviceManageSql = @"SELECT ""manage"" FROM ""AccountDevice"" WHERE ""device_id"" = @deviceId";
        /// <summary>
        /// All media rows of one device, the same set DeleteMediaSql clears by device_id.
        /// </summary>
        internal const string SelectMediaSql = @"SELECT * FROM ""AccountMedia"" WHERE ""device_id"" = @deviceId";
        /// <summary>
        /// All media-name rows of one device, the same set DeleteMediaListSql clears.
        /// </summary>
        internal const string SelectMediaListSql = @"SELECT * FROM ""AccountMediaList"" WHERE ""device_id"" = @deviceId";
        /// <summary>
        /// Every account row stored for the device, without restriction data;
        /// SelectCountersWithRestrictionsSql gives the joined form.
        /// </summary>
        internal const string SelectCountersSql = @"SELECT * FROM ""AccountCounters"" WHERE ""device_id"" = @deviceId";
        /// <summary>
        /// Lists account rows from every device except the given one and leaves out the account
        /// whose id is the literal Other. Nothing here removes duplicates, so the same account_id
        /// can appear once per other device.
        /// </summary>
        internal const string SelectOtherAccountsSql = @"SELECT ""account_id"", ""account_name"", ""account_subname""
              FROM ""AccountCounters""
              WHERE ""account_id"" != 'Other' and ""device_id"" != @deviceId
              ORDER BY ""account_id"", ""account_name""";
        /// <summary>
        /// The restrictions are narrowed to the same device inside the derived table before the
        /// join, so a restriction row with the same account_id on another device cannot attach to
        /// these counters. Accounts without restrictions keep their counter columns and get nulls
        /// on the restriction side. SELECT * returns both tables' columns, so device_id and
        /// account_id appear twice.
        /// </summary>
        internal const string SelectCountersWithRestrictionsSql = @"SELECT * FROM ""AccountCounters"" AS ""ac""
            LEFT JOIN ( SELECT * FROM ""AccountRestrictions"" AS ""ar"" WHERE ""ar"".""device_id"" = @deviceId ) AS ""ar2""
                ON ""ac"".""account_id"" = ""ar2"".""account_id""
            WHERE ""ac"".""device_id"" = @deviceId";
        /// <summary>
        /// Inner join, so a view without an AccountViewTree row is not returned; at most one row
        /// comes back, carrying the view's tree name, parent folder and position.
        /// </summary>
        internal const string SelectListViewSql = @"SELECT 
                                                        ""d"".""view_id"" AS ""view_id"", 
                                                        ""v"".""name"" AS ""view_name"", 
                                                        ""d"".""view_type"" AS ""view_type"", 
                                                        ""d"".""constraints_json"" AS ""constraints_json"",
                                                        ""v"".""parent_folder_id"" AS ""parent_folder_id"", 
                                                        ""v"".""position"" AS ""position""
                                                        FROM ""AccountListView"" as ""d""
                                                        Join ""AccountViewTree"" as ""v"" On ""d"".""view_id"" = ""v"".""view_id""
                                                       WHERE ""d"".""view_id"" = @id";
        /// <summary>
        /// Column ids of a view in their stored column_order, the order written by
        /// BuildViewColumnsInsert.
        /// </summary>
        internal const string SelectViewColumnsSql = @"SELECT ""column_id"" FROM ""AccountViewColumns"" WHERE ""view_id"" = @id ORDER BY ""column_order""";
        /// <summary>
        /// Renumbers the children of one folder to 1, 2, 3 and so on in their current position
        /// order. The cursor walks node_id values sorted by position; each row receives i, and i is
        /// then read back as that row's new position plus one. Example: positions 2, 5 and 9 become
        /// 1, 2 and 3. The loop leaves when a FETCH returns no row (row_count = 0). The filter is
        /// an equality on parent_folder_id, so a null folderId matches nothing and root items keep
        /// their positions.
        /// </summary>
        internal const string ReorderFolderBlockSql = @"EXECUTE block( folderId INT = @folderId)
                                                    AS
                                                    DECLARE id INT;
                                                    DECLARE i INT = 1;
                                                    DECLARE nodes CURSOR FOR (SELECT ""node_id""
                                                                            FROM ""AccountViewTree""
                                                                            WHERE ""parent_folder_id"" = :folderId 
                                                                            ORDER BY ""position"" ASC);
                                                    BEGIN
                                                        OPEN nodes;
                                                        while (1=1) do
                                                        BEGIN
                                                        FETCH nodes INTO :id;
                                                        IF (row_count = 0) then leave;
                                                        UPDATE ""AccountViewTree"" SET ""position"" = :i WHERE ""node_id"" = :id;
                                                        SELECT ""position"" + 1 FROM ""AccountViewTree"" WHERE ""node_id"" = :id INTO :i;
                                                        END
                                                      CLOSE nodes;
                                                   END;";
        /// <summary>
        /// Looks up a folder's parent by the folder's own id. A null result means either that the
        /// folder sits at the root or that no such row exists.
        /// </summary>
        internal const string SelectFolderParentByFolderSql = @"SELECT ""parent_folder_id"" FROM ""AccountViewTree"" WHERE ""folder_id"" = @folderId";
        /// <summary>
        /// Same parent lookup, keyed by view_id.
        /// </summary>
        internal const string SelectParentByViewSql = @"SELECT ""parent_folder_id"" FROM ""AccountViewTree"" WHERE ""view_id"" = @id";
        /// <summary>
        /// Returns every tree row, folders and views alike; the LEFT JOIN gives folders a null
        /// view_type because they have no AccountListView row. Sorting by parent and then by
        /// position lists each folder's children in display order, with the root rows (null parent)
        /// kept together.
        /// </summary>
        internal const string SelectViewTreeSql = @"SELECT 
                                                        ""av"".""name"" AS ""name"",
                                                        ""av"".""folder_id"" AS ""folder_id"",
                                                        ""av"".""position"" AS ""position"",
                                                        ""av"".""view_id"" AS ""view_id"",
                                                        ""av"".""parent_folder_id"" AS ""parent_folder_id"",
                                                        ""a"".""view_type"" AS ""view_type""
                                                        FROM ""AccountViewTree"" AS ""av""
                                                        LEFT JOIN ""AccountListView"" as ""a"" On ""av"".""view_id"" = ""a"".""view_id""
                                                        ORDER BY ""av"".""parent_folder_id"", ""av"".""position""";
        /// <summary>
        /// Counts each account_id once across all devices, so an id present on three devices adds
        /// one.
        /// </summary>
        internal const string CountAccountsSql = @"SELECT COUNT(DISTINCT(""account_id"")) as ""count"" FROM ""AccountCounters""";
        /// <summary>
        /// All restriction rows of a device, one per account that has them.
        /// </summary>
        internal const string SelectRestrictionsSql = @"SELECT * FROM ""AccountRestrictions"" WHERE ""device_id"" = @deviceId";
        /// <summary>
        /// The copy_counter value of one device, or no row when the device has no AccountDevice
        /// entry.
        /// </summary>
        internal const string SelectCopyCounterSql = @"SELECT ""copy_counter"" FROM ""AccountDevice"" WHERE ""device_id"" = @deviceId";
        /// <summary>
        /// Lists only devices with manage = 1. The LEFT JOIN keeps devices without activity
        /// history, which carry a null rating. Higher ratings come first, and device_id breaks ties
        /// between equal ratings.
        /// </summary>
        internal const string SelectManagedDeviceIdsSql = @"SELECT ""ad"".""device_id"" FROM ""AccountDevice"" AS ""ad""
                                                    LEFT JOIN ""DeviceActivityHistory"" AS ""dah""
                                                    ON ""ad"".""device_id"" = ""dah"".""device_id""
                                                    WHERE ""ad"".""manage"" = 1
                                                    ORDER BY ""dah"".""activity_rating"" DESC, ""dah"".""device_id""";
        /// <summary>
        /// Removes every media row of the device in one statement.
        /// </summary>
        internal const string DeleteMediaSql = @"DELETE FROM ""AccountMedia"" WHERE ""device_id"" = @deviceId";
        internal const string DeleteMediaListSql = @"DELETE FROM ""AccountMediaList"" WHERE ""device_id"" = @deviceId";
        internal const string DeleteCountersSql = @"DELETE FROM ""AccountCounters""
            WHERE ""device_id"" = @deviceId AND ""account_id"" IN (@accountIds)";
        /// <summary>
        /// Same device scoping as DeleteCountersSql, applied to restriction rows.
        /// </summary>
        internal const string DeleteRestrictionsSql = @"DELETE FROM ""AccountRestrictions""
            WHERE ""device_id"" = @deviceId AND ""account_id"" IN (@accountIds)";
        /// <summary>
        /// Removes only the AccountDevice row; the counters, restrictions and media of the device
        /// have their own delete statements.
        /// </summary>
        internal const string DeleteDeviceSql = @"DELETE FROM ""AccountDevice"" WHERE ""device_id"" = @deviceId";
        /// <summary>
        /// Guarded delete of a view's account list. Result is filled only when the view's tree row
        /// joins, through its folder_id, a folder flagged is_custom_folder = 1. RootView is filled
        /// only when that tree row has a null folder_id. A SELECT INTO that finds no row leaves the
        /// variable at its declared NULL, so when both stay null the DELETE is skipped and nothing
        /// changes.
        /// </summary>
        internal const string DeleteViewAccountsBlockSql = @" EXECUTE BLOCK (id INTEGER = @id)
                                                AS
                                                DECLARE  Result varchar(64) = NULL;
                                                DECLARE  RootView varchar(64) = NULL;
                                                    BEGIN
                                                SELECT ""AccountViewTree"".""view_id""
                                                FROM ""AccountViewTree""
                                                INNER JOIN ""AccountListFolder"" ON ""AccountListFolder"".""folder_id"" = ""AccountViewTree"".""folder_id""
                                                WHERE ""AccountListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                                SELECT ""view_id""
                                                FROM ""AccountViewTree""
                                                WHERE ""folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                                    IF(Result IS NOT NULL OR RootView IS NOT NULL) then  DELETE FROM ""AccountViewAccounts"" WHERE ""view_id"" = :id; END";
        /// <summary>
        /// Same two-part guard as DeleteViewAccountsBlockSql, applied to the view's column rows in
        /// AccountViewColumns.
        /// </summary>
        internal const string DeleteViewColumnsBlockSql = @"EXECUTE BLOCK (id INTEGER = @id)
                                                AS
                                                DECLARE  Result varchar(64) = NULL;
                                                DECLARE  RootView varchar(64) = NULL;
                                                    BEGIN
                                                SELECT ""AccountViewTree"".""view_id""
                                                FROM ""AccountViewTree""
                                                INNER JOIN ""AccountListFolder"" ON ""AccountListFolder"".""folder_id"" = ""AccountViewTree"".""folder_id""
                                                WHERE ""AccountListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                                SELECT ""view_id""
                                                FROM ""AccountViewTree""
                                                WHERE ""folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                                    IF(Result IS NOT NULL OR RootView IS NOT NULL) then  DELETE FROM ""AccountViewColumns"" WHERE ""view_id"" = :id; END";
        /// <summary>
        /// Unlike the two guarded deletes above, this guard tests parent_folder_id: it passes when
        /// the view sits directly in a custom folder or at the root. When it passes, the tree row,
        /// the view definition and the view's account list are removed in that order inside one
        /// block; column rows are left to DeleteViewColumnsBlockSql.
        /// </summary>
        internal const string DeleteViewBlockSql = @"EXECUTE BLOCK (id INTEGER = @id)
                                                AS
                                                DECLARE  Result varchar(64) = NULL;
                                                DECLARE  RootView varchar(64) = NULL;
                                                    BEGIN
                                                SELECT ""AccountViewTree"".""view_id""
                                                FROM ""AccountViewTree""
                                                INNER JOIN ""AccountListFolder"" ON ""AccountListFolder"".""folder_id"" = ""AccountViewTree"".""parent_folder_id""
                                                WHERE ""AccountListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                                SELECT ""view_id""
                                                FROM ""AccountViewTree""
                                                WHERE ""parent_folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                                    IF(Result IS NOT NULL OR RootView IS NOT NULL) then BEGIN DELETE FROM ""AccountViewTree"" WHERE ""view_id"" = :id;
                                                                DELETE FROM ""AccountListView"" WHERE ""view_id"" = :id;
                                                                DELETE FROM ""AccountViewAccounts"" WHERE ""view_id"" = :id; END
                                                                END;";
        internal const string PagedAccountCountersTemplate = @"
            SELECT FIRST @items-per-page SKIP @offset-by-page-number
                    @col-specified
            FROM ""AccountCounters""
            @searchConstraint
            GROUP BY ""account_id""
            ORDER BY @sort";
        /// <summary>
        /// Returns a single 1 when a folder with this name already exists under the same parent,
        /// and no row otherwise. Equality never matches null, so root-level folders (null parent)
        /// are found only through the IS NULL pair. Restricting to rows with a folder_id keeps
        /// views of the same name from counting.
        /// </summary>
        internal const string ExistsFolderNameSql = @"SELECT FIRST 1 1 FROM ""AccountViewTree"" 
                                                    WHERE ""folder_id"" IS NOT NULL 
                                                    AND (""parent_folder_id"" = @parentFolderId OR (""parent_folder_id"" IS NULL AND @parentFolderId IS NULL))
                                                    AND ""name"" = @name ";
        /// <summary>
        /// Same check for views: only rows carrying a view_id are compared, so a folder and a view
        /// may share a name under one parent.
        /// </summary>
        internal const string ExistsViewNameSql = @"SELECT FIRST 1 1 FROM ""AccountViewTree"" 
                                                    WHERE ""view_id"" IS NOT NULL 
                                                    AND (""parent_folder_id"" = @parentFolderId OR (""parent_folder_id"" IS NULL AND @parentFolderId IS NULL))
                                                    AND ""name"" = @name";
        /// <summary>
        /// Existence check that returns the id back when the folder exists and no row otherwise.
        /// </summary>
        internal const string SelectFolderByIdSql = @"SELECT ""folder_id"" FROM ""AccountListFolder"" WHERE ""folder_id"" = @id";
        /// <summary>
        /// Renames a folder only when its AccountListFolder row has is_custom_folder = 1. For a
        /// non-custom or missing folder the comparison is not true, and the block does nothing
        /// without raising an error. The name is stored in AccountViewTree, not in
        /// AccountListFolder.
        /// </summary>
        internal const string RenameFolderBlockSql = @"EXECUTE BLOCK (
                                                            folderName varchar(64) = @folderName,
                                                            folderId int = @folderId)
                                                            AS
                                                            BEGIN
                                                            IF((SELECT ""is_custom_folder"" FROM ""AccountListFolder"" WHERE ""folder_id"" = :folderId) = 1) THEN
                                                                BEGIN
                                                                    UPDATE ""AccountViewTree"" SET ""name"" = :folderName WHERE ""folder_id"" = :folderId;
                                                                END
                                                            END;";
        /// <summary>
        /// Creates a view at the root (null folderId) or inside a custom folder. Otherwise nothing
        /// is inserted, and since SUSPEND sits inside the IF, no row is returned. The id comes from
        /// the GEN_AccountListView_ID generator advanced by 2, then the definition row and the tree
        /// row are inserted with that id. Position goes after the last sibling: MAX + 1 at the
        /// root, and in a folder MAX + 1, or 2 when the folder is empty. Example: siblings at 1 and
        /// 4 give position 5.
        /// </summary>
        internal const string CreateViewBlockSql = @"EXECUTE BLOCK  (
                                                   folderId integer = @folderId, 
                                                   viewName varchar(128)= @viewName, 
                                                   view_type integer= @view_type,
                                                   constraintsJson blob = @constraintsJson) 
                                                   returns(id int)
                                                   AS
                                                   DECLARE  Result varchar(64) = NULL;
                                                   BEGIN 
                                                   SELECT ""is_custom_folder""
                                                   FROM ""AccountListFolder""
                                                   WHERE ""folder_id"" = :folderId into :Result; 
                                                      IF(:folderId IS NULL OR Result = 1) then                                        
                                                      BEGIN
                                                       select gen_id(""GEN_AccountListView_ID"", 2) 
                                                        from rdb$database
                                                        into :id; 
                                                        INSERT INTO ""AccountListView""(""view_id"", ""view_type"", ""constraints_json"")
                                                              VALUES(:id, :view_type, :constraintsJson);

                                                  INSERT INTO ""AccountViewTree"" (""view_id"", ""parent_folder_id"", ""name"", ""position"")
                                                    VALUES (
                                                            :id, 
                                                            :folderId,
                                                            :viewName,
                                                                CASE 
                                                                WHEN :folderId IS NULL THEN (SELECT MAX (""position"")+1 FROM ""AccountViewTree"" WHERE ""parent_folder_id"" IS NULL)
                                                                ELSE COALESCE((SELECT MAX(""position"")+1 FROM ""AccountViewTree"" WHERE ""parent_folder_id"" = :folderId),2)
                                                            END);
                                                    SUSPEND;
                                                    END
                                                  end;";
        /// <summary>
        /// The guard part of DeleteViewAccountsBlockSql. It ends right after "then" with the block
        /// still open, so the caller must append the statement to run and the closing END itself.
        /// </summary>
        public const string DeleteViewAccountsPrefix = @"EXECUTE BLOCK (id INTEGER = @id)
                                                AS
                                                DECLARE  Result varchar(64) = NULL;
                                                DECLARE  RootView varchar(64) = NULL;
                                                    BEGIN
                                                SELECT ""AccountViewTree"".""view_id""
                                                FROM ""AccountViewTree""
                                                INNER JOIN ""AccountListFolder"" ON ""AccountListFolder"".""folder_id"" = ""AccountViewTree"".""folder_id""
                                                WHERE ""AccountListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                                SELECT ""view_id""
                                                FROM ""AccountViewTree""
                                                WHERE ""folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                                    IF(Result IS NOT NULL OR RootView IS NOT NULL) then ";
        /// <summary>
        /// Prefix ending in an open IN parenthesis; the caller appends the id list and the closing
        /// parenthesis. Each matching id counts once, however many devices hold it.
        /// </summary>
        internal const string CountAccountsInSql = @"SELECT COUNT(DISTINCT ""account_id"") FROM ""AccountCounters"" WHERE ""account_id"" IN (";
        internal const string InsertViewAccountsHeader = @"EXECUTE BLOCK (@params)
                                                  AS
                                                  BEGIN
                                                  INSERT INTO ""AccountViewAccounts""
                                                      (""view_id"", 
                                                       ""account_id"")";
        /// <summary>
        /// Same header shape for column rows, completed by BuildViewColumnsInsert with three inputs
        /// per row.
        /// </summary>
        internal const string InsertViewColumnsHeader = @"EXECUTE BLOCK (@params)
                                                  AS
                                                  BEGIN
                                                  INSERT INTO ""AccountViewColumns""
                                                      (""view_id"", 
                                                       ""column_id"",
                                                       ""column_order"")";
        internal const string SelectDevicesByConditionSql = @"SELECT DISTINCT ""device_id"" FROM ""AccountCounters"" WHERE @conditions";

        public static string BuildViewValuesInsert(int lengthParams)
        {
            StringBuilder sql = new StringBuilder(SqlQueries.InsertViewAccountsHeader);
            StringBuilder @params = new StringBuilder();
            // Each pass adds one row to the insert's source and one pair of declarations to the
            // input list.
            for (int i = 0; i < lengthParams; i++)
            {
                sql.AppendLine($"SELECT :viewId{i}, :value{i} FROM RDB$DATABASE ");
                // UNION ALL goes only between rows; the last row is followed by the semicolon that
                // ends the INSERT inside the block.
                if (i != lengthParams - 1)
                {
                    sql.AppendLine("UNION ALL");
                }
                else
                {
                    sql.Append(";");
                }
                // Every declaration ends with a comma so the list can grow, and the final comma is
                // trimmed below. value{i} is declared VARCHAR(64), so account ids travel as text.
                @params.Append($@"viewId{i} INTEGER = @viewId{i},
                                     value{i} VARCHAR(64) = @value{i},");
            }
            // Drops the trailing comma of the last declaration.
            @params.Length -= 1;
            // Fills the header's @params marker; the bound names such as @viewId0 inside the
            // declarations stay for the caller's parameters.
            sql.Replace("@params", @params.ToString());
            // Closes the block opened by the header's BEGIN.
            sql.Append("END;");
            return sql.ToString();
        }
        /// <summary>
        /// Same construction as BuildViewValuesInsert, but for column rows: three INTEGER inputs
        /// per index (viewId{i}, value{i}, order{i}), where order{i} fills column_order. The block
        /// ends with END and no trailing semicolon, and lengthParams again must be at least 1.
        /// </summary>
        public static string BuildViewColumnsInsert(int lengthParams)
        {
            StringBuilder sql = new StringBuilder(SqlQueries.InsertViewColumnsHeader);
            StringBuilder @params = new StringBuilder();
            for (int i = 0; i < lengthParams; i++)
            {
                // The order value travels with each row, so SelectViewColumnsSql can return the
                // columns in this sequence.
                sql.AppendLine($"SELECT :viewId{i}, :value{i}, :order{i} FROM RDB$DATABASE");
                if (i != lengthParams - 1)
                {
                    sql.AppendLine("UNION ALL");
                }
                else
                {
                    sql.Append(";");
                }
                // Three declarations per index, all INTEGER, each ending in a comma that is
                // trimmed once the loop ends.
                @params.Append($@"viewId{i} INTEGER = @viewId{i},
                                     value{i} INTEGER = @value{i},
                                     order{i} INTEGER = @order{i},");
            }
            // Removes the comma after the last order declaration.
            @params.Length -= 1;
            sql.Replace("@params", @params.ToString());
            sql.Append("END");
            return sql.ToString();
        }
        /// <summary>
        /// Turns the requested column names into one page of per-account totals across all devices,
        /// grouped by account_id. A null or empty list returns an empty string. The list is changed
        /// in place: account_id and account_status are appended when missing, and the caller sees
        /// them afterwards. currentPage counts from 1, and filterFolderCondition must not be null;
        /// it is inserted as given after the two renames below.
        /// </summary>
        internal static string BuildPagedAccountCountersQuery(List<string> sqlOpts,
            string filterFolderCondition,
            int currentPage,
            int itemsPerPage,
            string colName,
            string sortType)
        {
            // With nothing to select no statement is built, and empty text is returned instead of
            // an exception.
            if (sqlOpts == null || sqlOpts.Count == 0)
            {
                return string.Empty;
            }
            // Anything other than DESC, in any letter case and with any surrounding spaces,
            // becomes ASC.
            sortType = SortDirection(sortType);
            StringBuilder sql = new StringBuilder(SqlQueries.PagedAccountCountersTemplate);
            StringBuilder col = new StringBuilder();
            // Both columns are always selected; when missing they are appended at the end, after
            // the requested columns, so they come last in the SELECT.
            if (!sqlOpts.Contains("account_id"))
            {
                sqlOpts.Add("account_id");
            }
            if (!sqlOpts.Contains("account_status"))
            {
                sqlOpts.Add("account_status");
            }
            sqlOpts.ForEach(o =>
            {
                // account_id is the grouping key, so it is selected without an aggregate, and the
                // literal id Other is returned as lower-case other.
                if (o == "account_id")
                {
                    col.Append($@"(CASE WHEN ""account_id"" = 'Other' THEN 'other' ELSE ""account_id"" END) AS ""account_id"",");
                }
                else if (o == "account_status")
                {
                    // Collapses the account's status across devices through its largest
                    // account_status_int: 0 or 1 gives 1, 2 or 3 gives 2, and anything else gives
                    // 4, including a null MAX. Example: rows holding 1 and 3 have MAX 3, so the
                    // status is 2.
                    col.Append($@"CASE WHEN MAX(""account_status_int"") BETWEEN 0 AND 1 THEN 1 WHEN MAX(""account_status_int"") BETWEEN 2 AND 3 THEN 2 ELSE 4 END AS ""account_status"",");
                }
                else
                {
                    // Every other name becomes a quoted identifier, so it is read as a single
                    // column name.
                    string quoted = QuoteIdentifier(o);
                    // Sums only positive values and treats zero, negatives and nulls as 0.
                    // Example: 5, -1 and 3 on three devices give 8. The alias repeats the quoted
                    // name, which lets the sort below refer to it.
                    col.Append($@"SUM(CASE WHEN {quoted} > 0 THEN {quoted} ELSE 0 END) AS {quoted},");
                }
            });
            // Strips the comma after the last column before filling the template.
            sql.Replace("@col-specified", col.ToString().TrimEnd(','));
            col.Clear();
            col = null;

            // Rows to skip before this page. Example: 20 per page on page 3 skips 40 and returns
            // rows 41 to 60, and page 1 skips 0.
            int offsetByPageNumber = itemsPerPage * (currentPage - 1);
            sql.Replace("@offset-by-page-number", offsetByPageNumber.ToString());
            sql.Replace("@items-per-page", itemsPerPage.ToString());

            // A blank sort column falls back to account_id, which also selects the numeric-aware
            // sort below.
            if (string.IsNullOrWhiteSpace(colName))
            {
                colName = "account_id";
            }
            // Sorts by the quoted column name, which matches the alias each SUM is given above.
            string jsonSort = $@"{QuoteIdentifier(colName)} {sortType}";
            // Equals is case-sensitive, so only the exact text account_id gets the numeric-aware
            // order.
            if (colName.Equals("account_id"))
            {
                // Ids that are all digits after trimming sort by their integer value. Any other id
                // gets 999999999, so it lands after them in ASC order and before them in DESC, and
                // the raw id breaks ties. MIN makes the expression an aggregate; within one
                // account_id group it has a single value. Example ASC: ids 9, 10 and A1 sort as 9,
                // 10, A1 rather than the text order 10, 9, A1.
                jsonSort = $@"MIN (COALESCE(CAST(IIF(TRIM(""account_id"") SIMILAR TO '[0-9]+', TRIM(""account_id""), NULL) AS INTEGER), 999999999)) {sortType}, ""account_id"" {sortType}";
            }
            sql.Replace("@sort", jsonSort);
            // The template selects from AccountCounters without a qualifier, so the unquoted
            // AccountCounters. prefix is removed from the condition.
            filterFolderCondition = filterFolderCondition.Replace("AccountCounters.", "");
            // WHERE cannot use the computed account_status alias, so conditions on it are pointed
            // at the stored integer column.
            filterFolderCondition = filterFolderCondition.Replace("account_status", "account_status_int");
            // Filled last; an empty condition leaves the query unfiltered.
            sql.Replace("@searchConstraint", filterFolderCondition);
            return sql.ToString();
        }
        /// <summary>
        /// Builds one page of account rows with their restrictions. A grouped query is wrapped in a
        /// derived table named AccountCounters, and FIRST/SKIP and the sort are applied outside it.
        /// colNames is inserted as given and must be valid under GROUP BY on account_id.
        /// jsonConstraint, when not blank, must carry its own WHERE, and curentPage counts from 1.
        /// </summary>
        internal static string BuildAccountCountersPageQuery(string colNames,
            string jsonConstraint, string colName, string sortType, int itemsPerpage, int curentPage)
        {
            sortType = SortDirection(sortType);
            // QuoteIdentifier runs before the blank check below and maps a null colName to an
            // empty quoted name; that value is replaced whenever colName is blank.
            string sortConstraint = @$"ORDER BY {QuoteIdentifier(colName)} {sortType}";
            // Same page arithmetic as the paged counters query: 50 per page on page 2 skips 50.
            int offsetByPageNumber = itemsPerpage * (curentPage - 1);
            // A blank constraint becomes empty text, so the next Replace always runs on a string;
            // otherwise account_status is pointed at the integer column.
            jsonConstraint = !jsonConstraint.IsNullOrWhiteSpace() ? jsonConstraint.Replace("account_status", "account_status_int") : string.Empty;
            // Inside the derived table both joined tables carry account_id and device_id, so the
            // prefix is turned into the quoted table name to qualify columns unambiguously.
            jsonConstraint = jsonConstraint.Replace("AccountCounters.", @"""AccountCounters"".");
            // A blank sort column, or exactly account_id, switches to the three-key numeric-aware
            // order.
            if (colName.IsNullOrWhiteSpace() || colName.Equals("account_id"))
            {
                // Three keys: digit-only ids (group 0) before the rest (group 1), then the integer
                // value, with 999999999 for the rest, then the raw id. The unquoted
                // AccountCounters qualifier and the unquoted derived-table alias resolve to the
                // same name. Example ASC: 2, 10 and Other sort as 2, 10, Other; DESC reverses
                // every key, so Other comes first.
                sortConstraint = @$"ORDER BY CASE WHEN TRIM(AccountCounters.""account_id"") SIMILAR TO '[0-9]+' THEN 0 ELSE 1 END {sortType},
                    CASE WHEN TRIM(AccountCounters.""account_id"") SIMILAR TO '[0-9]+' THEN CAST(TRIM(AccountCounters.""account_id"") AS INTEGER) ELSE 999999999 END {sortType},
                    AccountCounters.""account_id"" {sortType}";
            }
            // The inner query joins restrictions on both account and device, applies the filter
            // and groups by account_id; the outer query sorts the grouped rows and takes the page.
            return $@"
                SELECT FIRST {itemsPerpage} SKIP {offsetByPageNumber} * FROM (
                    SELECT {colNames}
                    FROM ""AccountCounters""
                    LEFT JOIN ""AccountRestrictions""
                        ON ""AccountCounters"".""account_id"" = ""AccountRestrictions"".""account_id""
                        AND ""AccountCounters"".""device_id"" = ""AccountRestrictions"".""device_id""
                    {jsonConstraint}
                    GROUP BY ""AccountCounters"".""account_id""
                ) AS AccountCounters
                {sortConstraint}";
        }
        /// <summary>
        /// Builds a page of accounts marked by whether they belong to view viewId. A CTE holds the
        /// view's AccountViewAccounts rows. Every account is left-joined to it, grouped by
        /// account_id and the joined view_id, and numbered with ROW_NUMBER ordered by view_id
        /// descending. The page is chosen by row number rather than FIRST/SKIP. searchConstraint is
        /// appended after the BETWEEN test, so a non-empty value must begin with AND or OR.
        /// </summary>
        internal static string BuildAccountPageWithViewFilter(int? viewId,
            string colNames, int curentPage, int itemsPerpage, string searchConstraint, string colName, string sortType)
        {
            // The list is placed straight after account_id with no separator, so non-blank
            // colNames must begin with its own comma. The comma added here separates the list from
            // ROW_NUMBER, and with blank colNames only that comma is used.
            string columns = !colNames.IsNullOrWhiteSpace() ? colNames + "," : ",";
            // Inclusive row-number range for the page. Example: page 3 with 20 per page gives rows
            // 41 to 60.
            int indexFirstResult = (curentPage - 1) * itemsPerpage + 1;
            int indexLastResult = (curentPage - 1) * itemsPerpage + itemsPerpage;
            sortType = SortDirection(sortType);
            string sortConstraint = @$"{QuoteIdentifier(colName)} {sortType}";
            // A blank sort column, or exactly account_id, switches to the numeric-aware order.
            if (colName.IsNullOrWhiteSpace() || colName.Equals("account_id"))
            {
                // Same three-key order as BuildAccountCountersPageQuery, qualified by the outer
                // alias a.
                sortConstraint = $@"CASE WHEN TRIM(""a"".""account_id"") SIMILAR TO '[0-9]+' THEN 0 ELSE 1 END {sortType}, 
                    CASE WHEN TRIM(""a"".""account_id"") SIMILAR TO '[0-9]+' THEN CAST(TRIM(""a"".""account_id"") AS INTEGER) ELSE 999999999 END {sortType}, 
                    ""a"".""account_id"" {sortType}";
            }

            // The pieces are concatenated in order to form the CTE, the numbered inner query and
            // the outer page filter, with viewId written into the text as a number.
            return string.Concat(
                "WITH ",
                    @"""temp_list"" AS ( ",
                    "     SELECT * ",
                    @"     FROM ""AccountViewAccounts"" ",
                    $@"     WHERE ""view_id""={viewId}) ",
                    "SELECT * FROM ( ",
                    @"     SELECT ""a"".""account_id"" " + columns + " ",
                    @"     ROW_NUMBER() OVER(ORDER BY ""va"".""view_id"" DESC) ""rownumber"" ",
                    @"     FROM ""AccountCounters"" AS ""a"" ",
                    @"     LEFT JOIN ""temp_list"" AS ""va"" ON ""a"".""account_id"" = ""va"".""account_id"" ",
                    $@"     GROUP BY ""a"".""account_id"", ""va"".""view_id"") ""a"" ",
                $@"WHERE ""rownumber"" BETWEEN {indexFirstResult} AND {indexLastResult} {searchConstraint} ORDER BY {sortConstraint}"
            );
        }
        /// <summary>
        /// Wraps a name in double quotes after doubling any double quote inside it, making it one
        /// delimited identifier; null becomes the empty name. Example: my"col becomes "my""col".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
        /// <summary>
        /// Maps any input to exactly DESC or ASC. The trimmed, case-insensitive word DESC gives
        /// DESC; everything else, including null, empty text or any other word, gives ASC. Only
        /// these two words reach the ORDER BY text.
        /// </summary>
        private static string SortDirection(string sortType)
        {
            return string.Equals(sortType?.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }
        /// <summary>
        /// Builds a query for the devices that hold any of the given accounts by joining one
        /// equality per id with OR. A null or empty list returns an empty string. Example: ids 7
        /// and O'Neil give "account_id" = '7' OR "account_id" = 'O''Neil'.
        /// </summary>
        internal static string BuildDeviceIdsByAccountQuery(List<string> accountIds)
        {
            if (accountIds == null || accountIds.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder sql = new StringBuilder(SqlQueries.SelectDevicesByConditionSql);
            StringBuilder conditions = new StringBuilder();
            for (int i = 0; i < accountIds.Count; i++)
            {
                // Single quotes inside an id are doubled so they stay inside the literal. A null
                // id becomes the empty literal '', since null interpolates as nothing.
                conditions.Append($@"""account_id"" = '{accountIds[i]?.Replace("'", "''")}' ");
                // OR goes only between conditions, never after the last one.
                if (i != accountIds.Count - 1)
                {
                    conditions.Append("OR ");
                }
            }
            // Fills the @conditions marker of SelectDevicesByConditionSql.
            sql.Replace("@conditions", conditions.ToString());
            return sql.ToString();
        }
        /// <summary>
        /// Recursive CTE with no final SELECT. It yields the starting folder and every folder below
        /// it, following parent_folder_id links downward. A caller must append its own SELECT from
        /// Results, and :folderId uses the colon form, so the text runs where a folderId variable
        /// is in scope, such as inside a block.
        /// </summary>
        internal const string SelectFolderIdsRecursiveSql = @"WITH RECURSIVE Results AS (SELECT
                                                            ""AccountViewTree"".""folder_id""
                                                            FROM ""AccountViewTree"" 
                                                            WHERE ""AccountViewTree"".""folder_id"" = :folderId
                                                            UNION ALL
                                                            SELECT
                                                            ""vt"".""folder_id""
                                                            FROM ""AccountViewTree"" AS ""vt""    
                                                            JOIN Results
                                                                ON ""vt"".""parent_folder_id"" = Results.""folder_id""  
                                                        ) ";
        /// <summary>
        /// Deletes, in one statement, the tree rows of the folder and all its descendant folders,
        /// plus the tree rows of views whose parent is any of those folders. The descendant set is
        /// computed twice with the same recursive CTE, once for each branch of the OR. Only
        /// AccountViewTree rows are removed; AccountListFolder, AccountListView and the views'
        /// account and column rows are not touched by this block.
        /// </summary>
        internal static string DeleteFolderTreeBlockSql = @"EXECUTE block(folderId INT = @folderId)
                                                AS
                                                BEGIN
                                                DELETE FROM ""AccountViewTree""
                                                WHERE ""folder_id"" IN
                                                    (
                                                        WITH RECURSIVE Results AS (SELECT
                                                            ""AccountViewTree"".""folder_id""
                                                            FROM ""AccountViewTree"" 
                                                            WHERE ""AccountViewTree"".""folder_id"" = :folderId
                                                            UNION ALL
                                                            SELECT
                                                            ""vt"".""folder_id""
                                                            FROM ""AccountViewTree"" AS ""vt""    
                                                            JOIN Results
                                                                ON ""vt"".""parent_folder_id"" = Results.""folder_id""  
                                                        ) 
                                                        SELECT ""folder_id"" FROM Results
                                                    )

                                                OR ""view_id"" IN (SELECT ""view_id"" FROM ""AccountViewTree"" WHERE ""parent_folder_id"" IN 
                                                    (
                                                        WITH RECURSIVE Results AS (SELECT
                                                            ""AccountViewTree"".""folder_id""
                                                            FROM ""AccountViewTree"" 
                                                            WHERE ""AccountViewTree"".""folder_id"" = :folderId
                                                            UNION ALL
                                                            SELECT
                                                            ""vt"".""folder_id""
                                                            FROM ""AccountViewTree"" AS ""vt""    
                                                            JOIN Results
                                                                ON ""vt"".""parent_folder_id"" = Results.""folder_id""  
                                                        ) 
                                                        SELECT ""folder_id"" FROM Results
                                                    ));
                                                END;";
        /// <summary>
        /// Moves a view to the 1-based slot positionId under parentFolderId, where null means the
        /// root, and renumbers siblings. Within the same parent the view is first sent to the end,
        /// and the rows above its old position slide down one. The target slot past the sibling
        /// count becomes MAX + 1, or 1 when empty; otherwise it is the position of the
        /// positionId-th sibling in position order. Siblings at or above that slot move up one and
        /// the view takes the slot. When the parent changed, the old parent's rows at or above the
        /// old position move down one.
        /// </summary>
        internal static string MoveViewBlockSql = @"EXECUTE BLOCK(
                                               viewId integer = @viewId,
                                               positionId integer = @positionId,
                                               parentFolderId INT = @parentFolderId)
                                               AS
                                               DECLARE  Result varchar(64) = NULL;
                                               DECLARE currentParentFolder INT;
                                               DECLARE currentPosition INT;
                                               DECLARE temp INT;
                                               DECLARE countRow INT;

                                               BEGIN
                                                SELECT
                                                ""parent_folder_id"",
                                                ""position""
                                                FROM ""AccountViewTree""
                                                WHERE ""view_id"" = :viewId
                                                INTO :currentParentFolder, :currentPosition;

                                                --change new folder
                                                IF(:currentParentFolder = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL))THEN
                                                BEGIN

                                                    UPDATE ""AccountViewTree""
                                                    SET ""position"" = (SELECT MAX(""position"")+1 FROM ""AccountViewTree"" WHERE (""parent_folder_id"" = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)))
                                                    WHERE ""view_id"" = :viewId;

                                                    SELECT Count(*)
                                                    FROM ""AccountViewTree""
                                                    WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL))
                                                    FOR UPDATE
                                                    INTO :temp;

                                                    UPDATE ""AccountViewTree""
                                                    SET ""position"" = ""position"" - 1
                                                    WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL));

                                                END

                                                --calculate new position
                                                SELECT COUNT(*)
                                                FROM ""AccountViewTree""
                                                WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL))
                                                INTO :countRow;

                                                IF(:countRow < :positionId )THEN
                                                    BEGIN
                                                        SELECT COALESCE(MAX(""position"")+1, 1)
                                                        FROM ""AccountViewTree""
                                                        WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL))
                                                        INTO :positionId;
                                                    END
                                                ELSE
                                                    BEGIN
                                                        SELECT FIRST 1 ""position""
                                                        FROM (
                                                            SELECT FIRST (:positionId) * FROM ""AccountViewTree""
                                                            WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL))
                                                            ORDER BY ""position"") AS ""a""
                                                        ORDER BY ""position"" DESC
                                                        INTO :positionId;
                                                    END

                                                IF(:parentFolderId IS NULL) THEN
                                                    BEGIN
                                                        SELECT COUNT(*)
                                                        FROM ""AccountViewTree""
                                                        WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId
                                                        FOR UPDATE
                                                        INTO :temp;

                                                        UPDATE ""AccountViewTree"" 
                                                        SET ""position"" = ""position"" + 1
                                                        WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId;
                                                    END
                                                    ELSE
                                                    BEGIN
                                                        SELECT COUNT(*)
                                                        FROM ""AccountViewTree""
                                                        WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId
                                                        FOR UPDATE
                                                        INTO :temp;

                                                        UPDATE ""AccountViewTree""
                                                        SET ""position"" = ""position"" + 1
                                                        WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId;
                                                    END

                                                --set new parent folder and new position
                                                UPDATE  ""AccountViewTree""
                                                SET
                                                ""parent_folder_id"" = :parentFolderId,
                                                ""position"" = :positionId
                                                WHERE ""view_id"" = :viewId;

                                                --update old folder
                                                IF(:currentParentFolder != :parentFolderId
                                                    OR (:currentParentFolder IS NULL AND :parentFolderId IS NOT NULL)
                                                    OR (:currentParentFolder IS NOT NULL AND :parentFolderId IS NULL))
                                                THEN
                                                BEGIN
                                                SELECT COUNT(*)
                                                    FROM ""AccountViewTree""
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition
                                                    FOR UPDATE
                                                    INTO :positionId;

                                                    UPDATE ""AccountViewTree""
                                                    SET ""position"" = ""position"" - 1
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition;	
                                                END
                                                END;";
        /// <summary>
        /// Runs only when the parent folder is null or flagged custom. It writes view_type and
        /// constraints to DeviceListView for viewId and renames the view's AccountViewTree row.
        /// Unlike UpdateViewBlockSql it never moves the view, and parentFolderId serves only the
        /// custom check. A missing folder leaves Result null, so the block does nothing unless
        /// parentFolderId itself is null.
        /// </summary>
        public static string UpdateDeviceListViewBlockSql = @"EXECUTE BLOCK (
                                   viewName varchar(128) = @viewName,
                                   view_type integer = @view_type,
                                   constraintsJson blob = @constraintsJson,
                                   viewId integer = @viewId,
                                   parentFolderId INT = @parentFolderId)
                                   AS
                                   DECLARE  Result varchar(64) = NULL;
                                   BEGIN                                 

                                       SELECT ""is_custom_folder""
                                       FROM ""AccountListFolder""
                                       WHERE ""folder_id"" = :parentFolderId into :Result; 
                                       IF(:parentFolderId IS NULL OR Result = 1) THEN
                                       BEGIN
                                           UPDATE ""DeviceListView"" SET 
                                                ""view_type"" = :view_type,
                                                ""constraints_json"" = :constraintsJson
                                           WHERE ""view_id"" =  :viewId;

                                           UPDATE ""AccountViewTree"" SET ""name"" = :viewName WHERE ""view_id"" = :viewId;
                                       END
                                  END;";
        /// <summary>
        /// Same algorithm as MoveViewBlockSql, keyed by folder_id. Example in one folder holding
        /// A1, B2, C3, D4, moving D to slot 2: D is sent to 5, then rows above 4 drop one, so D is
        /// 4 again. Four rows exist, so slot 2 resolves to the 2nd position, 2. Rows at 2 or more
        /// rise, giving B3, C4, D5, and D is set to 2, ending as A1, D2, B3, C4. The folder's own
        /// children keep pointing at its unchanged folder_id.
        /// </summary>
        internal const string MoveFolderBlockSql = @"EXECUTE block(
                                                    folderId INT = @folderId,
                                                    positionId INT = @positionId,
                                                    parentFolderId INT = @parentFolderId)
                                                    AS
                                                    DECLARE currentParentFolder INT;
                                                    DECLARE currentPosition INT;
                                                    DECLARE temp INT;
                                                    DECLARE countRow INT;
                                                    BEGIN
                                                    SELECT 
                                                        ""parent_folder_id"",
                                                        ""position""
                                                    FROM ""AccountViewTree""
                                                    WHERE ""folder_id"" = :folderId
                                                    INTO :currentParentFolder, :currentPosition;

                                                    --change new folder
                                                    IF(:currentParentFolder = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)) THEN
                                                    BEGIN

                                                        UPDATE ""AccountViewTree""
                                                        SET ""position"" = (SELECT MAX(""position"")+1 FROM ""AccountViewTree"" WHERE (""parent_folder_id"" = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)))
                                                        WHERE ""folder_id"" = :folderId; 

                                                        SELECT Count(*) 
                                                        FROM ""AccountViewTree"" 
                                                        WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL))
                                                        FOR UPDATE
                                                        INTO :temp;

                                                        UPDATE ""AccountViewTree"" 
                                                        SET ""position"" = ""position"" - 1
                                                        WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL));

                                                    END

                                                    --calculate new position
                                                    SELECT COUNT(*) 
                                                    FROM ""AccountViewTree""
                                                    WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL))
                                                    INTO :countRow;

                                                    IF(:countRow < :positionId )THEN
                                                        BEGIN
                                                            SELECT COALESCE(MAX(""position"")+1, 1) 
                                                            FROM ""AccountViewTree""
                                                            WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL))
                                                            INTO :positionId;
                                                        END
                                                    ELSE
                                                        BEGIN
                                                            SELECT FIRST 1 ""position"" 
                                                            FROM (
                                                                SELECT FIRST (:positionId) * FROM ""AccountViewTree"" 
                                                                WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                                ORDER BY ""position"") AS ""a""
                                                            ORDER BY ""position"" DESC
                                                            INTO :positionId;
                                                        END

                                                    IF(:parentFolderId IS NULL) THEN
                                                    BEGIN
                                                        SELECT COUNT(*)
                                                        FROM ""AccountViewTree""
                                                        WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId
                                                        FOR UPDATE
                                                        INTO :temp;

                                                        UPDATE ""AccountViewTree"" 
                                                        SET ""position"" = ""position"" + 1
                                                        WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId;
                                                    END
                                                    ELSE
                                                    BEGIN
                                                        SELECT COUNT(*)
                                                        FROM ""AccountViewTree""
                                                        WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId
                                                        FOR UPDATE
                                                        INTO :temp;

                                                        UPDATE ""AccountViewTree""
                                                        SET ""position"" = ""position"" + 1
                                                        WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId;
                                                    END

                                                    --set new parent folder and new position
                                                    UPDATE  ""AccountViewTree""
                                                    SET
                                                        ""parent_folder_id"" = :parentFolderId,
                                                        ""position"" = :positionId
                                                    WHERE ""folder_id"" = :folderId;

                                                    IF(:currentParentFolder != :parentFolderId
                                                        OR (:currentParentFolder IS NULL AND :parentFolderId IS NOT NULL)
                                                        OR (:currentParentFolder IS NOT NULL AND :parentFolderId IS NULL))
                                                    THEN
                                                    BEGIN
                                                        --update old folder
                                                        SELECT COUNT(*)
                                                    FROM ""AccountViewTree""
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition
                                                    FOR UPDATE
                                                    INTO :positionId;

                                                    UPDATE ""AccountViewTree""
                                                    SET ""position"" = ""position"" - 1
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition;	
                                                    END
                                                    END";
        /// <summary>
        /// A fragment rather than a full statement: the step that opens slot :positionId by moving
        /// up every sibling at or above it under :parentFolderId. It uses :parentFolderId,
        /// :positionId and :temp, so it runs only inside a block that declares them, as the move
        /// blocks do with this same text. The null branch is separate because equality never
        /// matches a null parent.
        /// </summary>
        internal const string ShiftPositionsBlockSql = @"IF(:parentFolderId IS NULL) THEN
                                                    BEGIN
                                                        SELECT COUNT(*)
                                                        FROM ""AccountViewTree""
                                                        WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId
                                                        FOR UPDATE
                                                        INTO :temp;

                                                        UPDATE ""AccountViewTree"" 
                                                        SET ""position"" = ""position"" + 1
                                                        WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId;
                                                    END
                                                    ELSE
                                                    BEGIN
                                                        SELECT COUNT(*)
                                                        FROM ""AccountViewTree""
                                                        WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId
                                                        FOR UPDATE
                                                        INTO :temp;

                                                        UPDATE ""AccountViewTree""
                                                        SET ""position"" = ""position"" + 1
                                                        WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId;
                                                    END";
        /// <summary>
        /// Fragment that closes the gap left in the old parent: siblings under :currentParentFolder
        /// at or above :currentPosition move down one. It writes the count into :positionId, so it
        /// must run after the new position has been used, as in the move blocks.
        /// </summary>
        internal const string ShiftOldFolderPositionsSql = @"SELECT COUNT(*)
                                                    FROM ""AccountViewTree""
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition
                                                    FOR UPDATE
                                                    INTO :positionId;

                                                    UPDATE ""AccountViewTree""
                                                    SET ""position"" = ""position"" - 1
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition;	";
        /// <summary>
        /// Lists every account row of every device ordered by id. The ORDER BY casts each id other
        /// than Other to NUMERIC(10,0), so every other account_id must be numeric text for this
        /// query to run.
        /// </summary>
        internal const string SelectAccountsOrderedSql = @"SELECT ""AccountCounters"".""device_id"", ""AccountCounters"".""account_id"", ""AccountCounters"".""account_name"" 
                                                            FROM ""AccountCounters""
                                                            ORDER BY
                                                                CASE
                                                                    WHEN ""AccountCounters"".""account_id"" = 'Other' THEN 'other'
                                                                    ELSE CAST(""AccountCounters"".""account_id"" AS Numeric(10, 0))
                                                                END";
        internal const string SelectAccountsByIdsSql = @"SELECT ""AccountCounters"".""device_id"", ""AccountCounters"".""account_id"", ""AccountCounters"".""account_name"" 
                                                        FROM ""AccountCounters""
                                                        WHERE ""AccountCounters"".""account_id"" IN (@accountIds)
                                                        ORDER BY
                                                            CASE
                                                                WHEN ""AccountCounters"".""account_id"" = 'Other' THEN 'other'
                                                                ELSE CAST(""AccountCounters"".""account_id"" AS Numeric(10, 0))
                                                            END";
        /// <summary>
        /// The same account_id may exist on several devices, so this can return more than one name
        /// row.
        /// </summary>
        internal const string SelectAccountNameSql = @"SELECT ""account_name"" FROM ""AccountCounters"" WHERE ""account_id"" = @accountId";
        /// <summary>
        /// Reads the whole Configuration row keyed warningLevel.
        /// </summary>
        internal const string SelectWarningLevelSql = @"SELECT * FROM ""Configuration"" WHERE ""key"" = 'warningLevel'";
        /// <summary>
        /// Updates only an existing warningLevel row; when that key is missing nothing is stored.
        /// </summary>
        internal const string UpdateWarningLevelSql = @"UPDATE ""Configuration"" 
                                                      SET ""value"" = @warningLevel
                                                      WHERE ""key"" = 'warningLevel'";
        /// <summary>
        /// Creates a folder with two inserts. The AccountListFolder row goes first, and its
        /// generated folder_id comes back through RETURNING into id. Then the tree row stores the
        /// name, parent and position. Position is MAX + 1 among siblings, at the root or inside the
        /// parent folder, with 1 for an empty parent folder. SUSPEND returns the new id as a single
        /// row. Unlike view creation, the parent is not checked for being custom.
        /// </summary>
        internal const string CreateFolderBlockSql = @"EXECUTE BLOCK (
                                                        folderName varchar(64) = @folderName,
                                                        isCustom int= @isCustom ,
                                                        parentFolder int = @parentFolder)
                                                        returns (id int)
                                                        AS
                                                        BEGIN
                                                        INSERT INTO ""AccountListFolder""
                                                                    (
                                                                    ""is_custom_folder"") 
                                                                    VALUES(:isCustom)
                                                                    returning ""folder_id"" INTO :id;
                                                         INSERT INTO ""AccountViewTree"" (""folder_id"", ""parent_folder_id"", ""name"", ""position"")
                                                         VALUES(
                                                            :id,
                                                            :parentFolder,
                                                            :folderName,
                                                            CASE
                                                                WHEN :parentFolder IS NULL THEN (SELECT MAX (""position"")+1 FROM ""AccountViewTree"" WHERE ""parent_folder_id"" IS NULL)
                                                                ELSE COALESCE((SELECT (MAX(""position"")+1) FROM ""AccountViewTree"" WHERE ""parent_folder_id"" = :parentFolder),1)
                                                            END);
                                                        SUSPEND;
                                                        END; ";
        /// <summary>
        /// Account ids linked to a view, the rows written by BuildViewValuesInsert.
        /// </summary>
        internal const string SelectViewAccountIdsSql = @"SELECT ""account_id""
                                                            FROM ""AccountViewAccounts""
                                                            WHERE ""view_id"" = @id";
        /// <summary>
        /// Views directly inside one folder. The equality on parent_folder_id means root-level
        /// views (null parent) are never returned here.
        /// </summary>
        internal const string SelectViewsInFolderSql = @"SELECT 
                                                            ""d"".""view_id"" AS ""view_id"", 
                                                            ""v"".""name"" AS ""view_name"", 
                                                            ""d"".""view_type"" AS ""view_type"", 
                                                            ""d"".""constraints_json"" AS ""constraints_json"",
                                                            ""v"".""parent_folder_id"" AS ""parent_folder_id"", 
                                                            ""v"".""position"" AS ""position""
                                                            FROM ""AccountListView"" as ""d""
                                                            Join ""AccountViewTree"" as ""v"" On ""d"".""view_id"" = ""v"".""view_id""
                                                            WHERE ""v"".""parent_folder_id"" = @id";
        /// <summary>
        /// Works in two stages. First, when the parent changes (a null-aware comparison), the view
        /// moves to the end of the new parent, at MAX + 1 or 1 when empty. The old parent's rows at
        /// or above its old position then move down one; for example, old folder A1, V2, B3 ends as
        /// A1, B2. Second, the view's type, constraints and name are updated only when the new
        /// parent is null or custom. A move into a non-custom folder still happens while those
        /// edits are skipped.
        /// </summary>
        internal const string UpdateViewBlockSql = @"EXECUTE BLOCK (
                                                       viewName varchar(128) = @viewName,
                                                       view_type integer = @view_type,
                                                       constraintsJson blob = @constraintsJson,
                                                       viewId integer = @viewId,
                                                       parentFolderId INT = @parentFolderId)
                                                       AS
                                                       DECLARE currentParentFolder INT;
                                                       DECLARE currentPosition INT;
                                                       DECLARE Result varchar(64) = NULL;
                                                       DECLARE temp INT;
                                                       BEGIN 
                                                         SELECT 
                                                             ""parent_folder_id"",
                                                             ""position""
                                                          FROM ""AccountViewTree""
                                                          WHERE ""view_id"" = :viewId
                                                         FOR UPDATE
                                                         INTO :currentParentFolder, :currentPosition;

                                                          IF(:currentParentFolder != :parentFolderId 
                                                             OR (:currentParentFolder IS NULL AND :parentFolderId IS NOT NULL) 
                                                             OR (:currentParentFolder IS NOT NULL AND :parentFolderId IS NULL)
                                                          ) THEN
                                                           BEGIN
                                                               UPDATE ""AccountViewTree"" 
                                                               SET ""parent_folder_id"" = :parentFolderId, 
                                                               ""position"" = COALESCE(
                                                                             (SELECT MAX(""position"")+1 FROM ""AccountViewTree"" WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL))),1)
                                                               WHERE ""view_id"" = :viewId;

                                                                --update old folder
                                                               SELECT COUNT(*)
                                                               FROM ""AccountViewTree""
                                                               WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) 
                                                               AND ""position"" >= :currentPosition
                                                               FOR UPDATE
                                                               INTO :temp;

                                                               UPDATE ""AccountViewTree""
                                                               SET ""position"" = ""position"" - 1
                                                               WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL))
                                                               AND ""position"" >= :currentPosition;
                                                           END

                                                           SELECT ""is_custom_folder""
                                                           FROM ""AccountListFolder""
                                                           WHERE ""folder_id"" = :parentFolderId into :Result; 

                                                           IF(:parentFolderId IS NULL OR Result = 1) THEN
                                                           BEGIN
                                                               UPDATE ""AccountListView"" SET 
                                                                    ""view_type"" = :view_type,
                                                                    ""constraints_json"" = :constraintsJson
                                                               WHERE ""view_id"" =  :viewId;

                                                               UPDATE ""AccountViewTree"" SET ""name"" = :viewName WHERE ""view_id"" = :viewId;
                                                           END
                                                      END;";
        internal const string SelectFolderTreeSql = @"WITH recursive folders
                                                        AS
                                                        (SELECT
                                                           ""AccountListFolder"".""folder_id"" 
                                                           ,""AccountViewTree"".""name"" 
                                                           ,""AccountListFolder"".""is_custom_folder"" 
                                                           ,""AccountViewTree"".""parent_folder_id""  
                                                            ,""AccountViewTree"".""position""  
                                                            ,0 AS lvl 
                                                            FROM ""AccountListFolder"" 
                                                            JOIN ""AccountViewTree"" ON  ""AccountViewTree"".""folder_id"" = ""AccountListFolder"".""folder_id""
                                                            WHERE ""AccountListFolder"".""folder_id"" = @folderId               
                                                            UNION ALL                 
                                                            SELECT
                                                            ""alf"".""folder_id""
                                                            ,""avt"".""name""
                                                            ,""alf"".""is_custom_folder""
                                                            ,""avt"".""parent_folder_id""
                                                            ,""avt"".""position""
                                                            ,folders.lvl + 1 AS lvl
                                                            FROM ""AccountViewTree"" AS ""avt""
                                                            JOIN ""AccountListFolder"" AS ""alf""  ON  ""avt"".""folder_id"" = ""alf"".""folder_id""     
                                                            JOIN folders
                                                                ON ""avt"".""parent_folder_id"" = folders.""folder_id""     
                                                            )
                                                        SELECT
                                                            *
                                                        FROM folders";
    }
}
