/*
 * Supplies the SQL text for job accounting on a Firebird database: device accounting settings,
 * per-account counters and restrictions, media lists, and a tree of folders and views over
 * accounts. Each member returns a string, either a fixed literal with double-quoted identifiers
 * and @-named parameters for the caller to bind, or text produced by a SqlQueries builder from the
 * arguments. Several INSERT members and CheckAccountExistance end part-way through a statement, so
 * the caller appends the rest before executing. Tree edits run as Firebird EXECUTE BLOCK
 * statements, which check folder rules and keep the position column of rows sharing a
 * parent_folder_id as a running order on the server, in one statement.
 */
using AccountQueries;
using OBROVIK.DataAccess.DbController.Abstract;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.JobAccounting.Query
{
    /// <summary>
    /// Overrides QueryProvider members with Firebird syntax: double-quoted identifiers keep
    /// mixed-case names such as AccountCounters case-sensitive, FIRST n limits rows, UPDATE OR
    /// INSERT ... MATCHING performs upserts, and EXECUTE BLOCK runs procedural PSQL without a
    /// stored procedure. The class declares no fields, and every member is expression-bodied, so
    /// each access produces its string afresh.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Only the statement head: the text stops after the column list plus a trailing space, so
        /// a VALUES (...) or SELECT supplying device_id, media_id, paper_size and media_type in
        /// that order must be appended before it can run. The \r\n sequences and padding inside the
        /// literal are whitespace and do not change the SQL.
        /// </summary>
        public override string InsertAccountMedia =>
            "INSERT INTO \"AccountMedia\"\r\n                                                            (\"device_id\"\r\n                                                            ,\"media_id\"\r\n                                                            ,\"paper_size\"\r\n                                                            ,\"media_type\") ";

        /// <summary>
        /// Statement head for three columns, device_id, media_type and media_name; as with
        /// InsertAccountMedia, the caller appends values in this order after the trailing space.
        /// </summary>
        public override string InsertAccountMediaList =>
            "INSERT INTO \"AccountMediaList\"\r\n                                                            (\"device_id\"\r\n                                                            ,\"media_type\"\r\n                                                            ,\"media_name\") ";

        /// <summary>
        /// Statement head listing 39 columns: the keys device_id and account_id, then the same 37
        /// counter columns in the same order that UpdateAccountCounters sets them. An appended
        /// values list must supply 39 values in this order; a shorter or longer list makes the
        /// database reject the statement for a column count mismatch.
        /// </summary>
        public override string InsertAccountCounters =>
            "INSERT INTO \"AccountCounters\"\r\n                                                            (\"device_id\"\r\n                                                            ,\"account_id\"\r\n                                                            ,\"account_status\"\r\n                                                            ,\"account_status_int\"\r\n                                                            ,\"account_name\"\r\n                                                            ,\"account_subname\"\r\n                                                            ,\"print_total\"\r\n                                                            ,\"print_fullcolor\"\r\n                                                            ,\"print_singlecolor\"\r\n                                                            ,\"print_monocolor\"\r\n                                                            ,\"copy_total\"\r\n                                                            ,\"copy_fullcolor\"\r\n                                                            ,\"copy_singlecolor\"\r\n                                                            ,\"copy_monocolor\"\r\n                                                            ,\"fax_receive\"\r\n                                                            ,\"scan_total\"\r\n                                                            ,\"scan_copy\"\r\n                                                            ,\"scan_fax\"\r\n                                                            ,\"scan_other\"\r\n                                                            ,\"fax_transmission_pages\"\r\n                                                            ,\"fax_transmission_time\"\r\n                                                            ,\"duplex_1_sided\"\r\n                                                            ,\"duplex_2_sided\"\r\n                                                            ,\"combine_none\"\r\n                                                            ,\"combine_2_in_1\"\r\n                                                            ,\"combine_4_in_1\"\r\n                                                            ,\"ps_1\"\r\n                                                            ,\"ps_2\"\r\n                                                            ,\"ps_3\"\r\n                                                            ,\"ps_4\"\r\n                                                            ,\"ps_5\"\r\n                                                            ,\"ps_other\"\r\n                                                            ,\"updated\"\r\n                                                            ,\"copy_fullcolor_level1\"\r\n                                                            ,\"copy_fullcolor_level2\"\r\n                                                            ,\"copy_fullcolor_level3\"\r\n                                                            ,\"print_fullcolor_level1\"\r\n                                                            ,\"print_fullcolor_level2\"\r\n                                                            ,\"print_fullcolor_level3\") ";
        /// <summary>
        /// Statement head for 13 columns: device_id, account_id, the ten limit columns ending in
        /// _r, and total_counter, in the order UpdateAccountRestrictions also uses. Values appended
        /// by the caller must follow this order.
        /// </summary>
        public override string InsertAccountRestrictions =>
            "INSERT INTO \"AccountRestrictions\"\r\n                                                            (\"device_id\"\r\n                                                            ,\"account_id\"\r\n                                                            ,\"print_total_r\"\r\n                                                            ,\"print_fullcolor_r\"\r\n                                                            ,\"print_singlecolor_r\"\r\n                                                            ,\"copy_total_r\"\r\n                                                            ,\"copy_fullcolor_r\"\r\n                                                            ,\"copy_singlecolor_r\"\r\n                                                            ,\"scan_total_r\"\r\n                                                            ,\"scan_other_r\"\r\n                                                            ,\"fax_transmission_r\"\r\n                                                            ,\"fax_transmission_port_r\"\r\n                                                            ,\"total_counter\") ";
        /// <summary>
        /// Statement head naming only device_id and manage; the other AccountDevice columns are not
        /// set by this insert and are filled later by UpdateAccountDevice, which needs this row to
        /// exist.
        /// </summary>
        public override string InsertAccountDevice =>
            "INSERT INTO \"AccountDevice\" (\"device_id\",\"manage\") ";
        public override string UpdateAccountDevice =>
           "UPDATE \"AccountDevice\" \r\n              SET \"number_accounts\" = @numberAccounts,\r\n                  \"limit_counter_unit\" = @limitCounterUnit,\r\n                  \"limit_counter_max\" = @limitCounterMax,\r\n                  \"account_mode_main\" = @accountModeMain,\r\n                  \"account_mode\" = @accountMode,\r\n                  \"error_report\" = @errorReport,\r\n                  \"limit_report\" = @limitReport,\r\n                  \"job_error\" = @jobError,\r\n                  \"job_limit\" = @jobLimit,\r\n                  \"print_permission\" = @printPermission,\r\n                  \"copy_counter\" = @copyCounter,\r\n                  \"management_type\" = @managementType\r\n              WHERE \"device_id\" = @deviceId;";
        /// <summary>
        /// Firebird upsert: MATCHING ("device_id") looks for an existing row with that id; if one
        /// is found only manage is updated, otherwise a new row is inserted with just these two
        /// columns. Calling it repeatedly for one device therefore leaves a single row, unlike a
        /// plain INSERT.
        /// </summary>
        public override string UpdateAccountDeviceManage =>
            "UPDATE OR INSERT INTO \"AccountDevice\"\r\n                (\"device_id\", \"manage\")\r\n              VALUES\r\n                (@deviceId, @manage)\r\n              MATCHING (\"device_id\");";
        /// <summary>
        /// Returns the device's settings plus model names and IP address. Both joins are LEFT
        /// JOINs, so a device with no DeviceBaseInfo or DeviceNetworkInterfaces row is still
        /// returned with those columns null. A device with several interface rows yields one row
        /// per interface; with two interfaces, two rows that differ only in ip_address.
        /// </summary>
        public override string GetAccountingDevice =>
            "SELECT\r\n                a.\"device_id\",\r\n                a.\"manage\",\r\n                a.\"number_accounts\",\r\n                a.\"limit_counter_unit\",\r\n                a.\"limit_counter_max\",\r\n                a.\"account_mode_main\",\r\n                a.\"account_mode\",\r\n                a.\"error_report\",\r\n                a.\"limit_report\",\r\n                a.\"job_error\",\r\n                a.\"job_limit\",\r\n                a.\"print_permission\",\r\n                a.\"copy_counter\",\r\n                a.\"management_type\",\r\n                dbi.\"model_name\",\r\n                dbi.\"base_model_name\",\r\n                dni.\"ip_address\"\r\n            FROM \"AccountDevice\" AS a\r\n            LEFT JOIN \"DeviceBaseInfo\" As dbi\r\n                ON a.\"device_id\" = dbi.\"device_id\"\r\n            LEFT JOIN \"DeviceNetworkInterfaces\" As dni\r\n                ON a.\"device_id\" = dni.\"device_id\"\r\n            WHERE a.\"device_id\" = @deviceId;";
        public override string GetAccountingDevicesByManage =>
            "SELECT\r\n                a.\"device_id\",\r\n                a.\"manage\",\r\n                a.\"number_accounts\",\r\n                a.\"limit_counter_unit\",\r\n                a.\"limit_counter_max\",\r\n                a.\"account_mode_main\",\r\n                a.\"account_mode\",\r\n                a.\"error_report\",\r\n                a.\"limit_report\",\r\n                a.\"job_error\",\r\n                a.\"job_limit\",\r\n                a.\"print_permission\",\r\n                a.\"copy_counter\",\r\n                a.\"management_type\",\r\n                dbi.\"model_name\",\r\n                dbi.\"base_model_name\"\r\n            FROM \"AccountDevice\" AS a\r\n            LEFT JOIN \"DeviceBaseInfo\" As dbi\r\n                ON a.\"device_id\" = dbi.\"device_id\"\r\n            WHERE a.\"manage\" = @manage;";
        /// <summary>
        /// Single-column lookup of the manage flag; an unknown device id gives an empty result
        /// rather than a row holding null.
        /// </summary>
        public override string GetDeviceManagementStatus =>
            "SELECT \"manage\" FROM \"AccountDevice\" WHERE \"device_id\" = @deviceId";
        public override string GetBalancePattern =>
            "SELECT \"copy_counter\" FROM \"AccountDevice\" WHERE \"device_id\" = @deviceId";
        /// <summary>
        /// Overwrites every counter column of one account row with the bound values; parameter
        /// names equal the column names. Both device_id and account_id are in the WHERE clause
        /// because the same account_id can be stored under more than one device, as the DISTINCT
        /// count in GetUniqueAccountsCount reflects; filtering on account_id alone would overwrite
        /// that account on every device. A pair with no row matches nothing, and no row is added.
        /// </summary>
        public override string UpdateAccountCounters =>
            "UPDATE \"AccountCounters\" \r\n              SET \"account_status\" = @account_status,\r\n                  \"account_status_int\" = @account_status_int,\r\n                  \"account_name\" = @account_name,\r\n                  \"account_subname\" = @account_subname,\r\n                  \"print_total\" = @print_total,\r\n                  \"print_fullcolor\" = @print_fullcolor,\r\n                  \"print_singlecolor\" = @print_singlecolor,\r\n                  \"print_monocolor\" = @print_monocolor,\r\n                  \"copy_total\" = @copy_total,\r\n                  \"copy_fullcolor\" = @copy_fullcolor,\r\n                  \"copy_singlecolor\" = @copy_singlecolor,\r\n                  \"copy_monocolor\" = @copy_monocolor,\r\n                  \"fax_receive\" = @fax_receive,\r\n                  \"scan_total\" = @scan_total,\r\n                  \"scan_copy\" = @scan_copy,\r\n                  \"scan_fax\" = @scan_fax,\r\n                  \"scan_other\" = @scan_other,\r\n                  \"fax_transmission_pages\" = @fax_transmission_pages,\r\n                  \"fax_transmission_time\" = @fax_transmission_time,\r\n                  \"duplex_1_sided\" = @duplex_1_sided,\r\n                  \"duplex_2_sided\" = @duplex_2_sided,\r\n                  \"combine_none\" = @combine_none,\r\n                  \"combine_2_in_1\" = @combine_2_in_1,\r\n                  \"combine_4_in_1\" = @combine_4_in_1,\r\n                  \"ps_1\" = @ps_1,\r\n                  \"ps_2\" = @ps_2,\r\n                  \"ps_3\" = @ps_3,\r\n                  \"ps_4\" = @ps_4,\r\n                  \"ps_5\" = @ps_5,\r\n                  \"ps_other\" = @ps_other,\r\n                  \"updated\" = @updated,\r\n                  \"copy_fullcolor_level1\" = @copy_fullcolor_level1,\r\n                  \"copy_fullcolor_level2\" = @copy_fullcolor_level2,\r\n                  \"copy_fullcolor_level3\" = @copy_fullcolor_level3,\r\n                  \"print_fullcolor_level1\" = @print_fullcolor_level1,\r\n                  \"print_fullcolor_level2\" = @print_fullcolor_level2,\r\n                  \"print_fullcolor_level3\" = @print_fullcolor_level3\r\n              WHERE \"device_id\" = @device_id AND \"account_id\" = @account_id;";
        /// <summary>
        /// Overwrites the eleven restriction columns of one (device_id, account_id) row, with
        /// snake_case parameters named after the columns. As with UpdateAccountCounters, a missing
        /// pair changes nothing, so a new account's row has to come from InsertAccountRestrictions.
        /// </summary>
        public override string UpdateAccountRestrictions =>
            "UPDATE \"AccountRestrictions\" \r\n              SET \"print_total_r\" = @print_total_r,\r\n                  \"print_fullcolor_r\" = @print_fullcolor_r,\r\n                  \"print_singlecolor_r\" = @print_singlecolor_r,\r\n                  \"copy_total_r\" = @copy_total_r,\r\n                  \"copy_fullcolor_r\" = @copy_fullcolor_r,\r\n                  \"copy_singlecolor_r\" = @copy_singlecolor_r,\r\n                  \"scan_total_r\" = @scan_total_r,\r\n                  \"scan_other_r\" = @scan_other_r,\r\n                  \"fax_transmission_r\" = @fax_transmission_r,\r\n                  \"fax_transmission_port_r\" = @fax_transmission_port_r,\r\n                  \"total_counter\" = @total_counter\r\n              WHERE \"device_id\" = @device_id AND \"account_id\" = @account_id;";
        /// <summary>
        /// Returns every column of each AccountMedia row for the device; with SELECT * the result
        /// shape follows the table definition rather than this text.
        /// </summary>
        public override string GetAccountMedia =>
            "SELECT * FROM \"AccountMedia\" WHERE \"device_id\" = @deviceId";
        /// <summary>
        /// All AccountMediaList rows of one device, with every table column.
        /// </summary>
        public override string GetAccountMediaList =>
            "SELECT * FROM \"AccountMediaList\" WHERE \"device_id\" = @deviceId";
        /// <summary>
        /// Every counter row stored for the device, with every table column.
        /// </summary>
        public override string GetAccountCountersList =>
            "SELECT * FROM \"AccountCounters\" WHERE \"device_id\" = @deviceId";
        public override string GetAccountCountersWithRestrictions =>
            "SELECT * FROM \"AccountCounters\" AS \"ac\"\r\n            LEFT JOIN ( SELECT * FROM \"AccountRestrictions\" AS \"ar\" WHERE \"ar\".\"device_id\" = @deviceId ) AS \"ar2\"\r\n                ON \"ac\".\"account_id\" = \"ar2\".\"account_id\"\r\n            WHERE \"ac\".\"device_id\" = @deviceId";
        /// <summary>
        /// Fetches one view with its display data: view_type and constraints_json from
        /// AccountListView, name, parent_folder_id and position from AccountViewTree, with the
        /// tree's name column renamed view_name. The join is inner, so a view id lacking either row
        /// returns nothing.
        /// </summary>
        public override string GetViewByViewIdQuery =>
            "SELECT \r\n                                                        \"d\".\"view_id\" AS \"view_id\", \r\n                                                        \"v\".\"name\" AS \"view_name\", \r\n                                                        \"d\".\"view_type\" AS \"view_type\", \r\n                                                        \"d\".\"constraints_json\" AS \"constraints_json\",\r\n                                                        \"v\".\"parent_folder_id\" AS \"parent_folder_id\", \r\n                                                        \"v\".\"position\" AS \"position\"\r\n                                                        FROM \"AccountListView\" as \"d\"\r\n                                                        Join \"AccountViewTree\" as \"v\" On \"d\".\"view_id\" = \"v\".\"view_id\"\r\n                                                       WHERE \"d\".\"view_id\" = @id";
        /// <summary>
        /// Returns the view's column ids sorted by column_order, so the caller receives them in
        /// display order; a view with no stored columns gives an empty result.
        /// </summary>
        public override string GetColumnsByViewId =>
            "SELECT \"column_id\" FROM \"AccountViewColumns\" WHERE \"view_id\" = @id ORDER BY \"column_order\"";
        /// <summary>
        /// Lists every AccountViewTree row, folders and views alike, sorted so rows sharing a
        /// parent_folder_id come together in position order. The LEFT JOIN to AccountListView
        /// supplies view_type for view rows and leaves it null for folder rows, which
        /// InsertAccountViewFolder inserts without a view_id.
        /// </summary>
        public override string SelectAllAccountsFolders =>
            "SELECT \r\n                                                        \"av\".\"name\" AS \"name\",\r\n                                                        \"av\".\"folder_id\" AS \"folder_id\",\r\n                                                        \"av\".\"position\" AS \"position\",\r\n                                                        \"av\".\"view_id\" AS \"view_id\",\r\n                                                        \"av\".\"parent_folder_id\" AS \"parent_folder_id\",\r\n                                                        \"a\".\"view_type\" AS \"view_type\"\r\n                                                        FROM \"AccountViewTree\" AS \"av\"\r\n                                                        LEFT JOIN \"AccountListView\" as \"a\" On \"av\".\"view_id\" = \"a\".\"view_id\"\r\n                                                        ORDER BY \"av\".\"parent_folder_id\", \"av\".\"position\"";
        /// <summary>
        /// Counts distinct account ids over every device's counter rows: one account stored under
        /// three devices adds 1, not 3. The result column is aliased count.
        /// </summary>
        public override string GetUniqueAccountsCount =>
            "SELECT COUNT(DISTINCT(\"account_id\")) as \"count\" FROM \"AccountCounters\"";
        /// <summary>
        /// Paged query built by SqlQueries.BuildPagedAccountCountersQuery from the column list,
        /// constraint, page and sort arguments, passed through in the same order.
        /// </summary>
        public override string GetAccountsForViewPage(List<string> columns, string constraint, int pageNumber, int itemsPerPage, string sortColumn, string sortOrder) =>
            SqlQueries.BuildPagedAccountCountersQuery(columns, constraint, pageNumber, itemsPerPage, sortColumn, sortOrder);
        /// <summary>
        /// Delegates to SqlQueries.BuildAccountCountersPageQuery; the argument order differs from
        /// GetAccountsForViewPage, with the sort pair before itemsPerPage and pageNumber, and the
        /// columns arrive as one prebuilt string instead of a list. Arguments are passed through in
        /// the order received.
        /// </summary>
        public override string GetAccountsForView(string queryColumns, string constraint, string sortColumn, string sortOrder, int itemsPerPage, int pageNumber) =>
            SqlQueries.BuildAccountCountersPageQuery(queryColumns, constraint, sortColumn, sortOrder, itemsPerPage, pageNumber);
        public override string GetAccountsFromOtherDevices =>
            "SELECT \"account_id\", \"account_name\", \"account_subname\"\r\n              FROM \"AccountCounters\"\r\n              WHERE \"account_id\" != 'Other' and \"device_id\" != @deviceId\r\n              ORDER BY \"account_id\", \"account_name\"";
        /// <summary>
        /// Lists the ids of managed devices (manage = 1), highest activity_rating first. The LEFT
        /// JOIN keeps managed devices with no DeviceActivityHistory row; their rating is null and
        /// they are placed by the database's null ordering. The second sort key orders devices with
        /// equal ratings.
        /// </summary>
        public override string GetDevicesByBatch =>
            "SELECT \"ad\".\"device_id\" FROM \"AccountDevice\" AS \"ad\"\r\n                                                    LEFT JOIN \"DeviceActivityHistory\" AS \"dah\"\r\n                                                    ON \"ad\".\"device_id\" = \"dah\".\"device_id\"\r\n                                                    WHERE \"ad\".\"manage\" = 1\r\n                                                    ORDER BY \"dah\".\"activity_rating\" DESC, \"dah\".\"device_id\"";
            #region Delete
        /// <summary>
        /// Removes every media row of the device; nothing else is deleted, and a device with no
        /// rows simply affects zero rows.
        /// </summary>
        public override string DeleteAccountMedia =>
           "DELETE FROM \"AccountMedia\" WHERE \"device_id\" = @deviceId";
        /// <summary>
        /// Removes every media-list row of the device, separately from DeleteAccountMedia; each
        /// table needs its own call.
        /// </summary>
        public override string DeleteAccountMediaList =>
            "DELETE FROM \"AccountMediaList\" WHERE \"device_id\" = @deviceId";
        public override string DeleteAccountCounters =>
            "DELETE FROM \"AccountCounters\"\r\n            WHERE \"device_id\" = @deviceId AND \"account_id\" IN (@accountIds)";
        /// <summary>
        /// Deletes restriction rows with the same device and account filter as
        /// DeleteAccountCounters.
        /// </summary>
        public override string DeleteAccountRestrictions =>
            "DELETE FROM \"AccountRestrictions\"\r\n            WHERE \"device_id\" = @deviceId AND \"account_id\" IN (@accountIds)";
        /// <summary>
        /// Removes only the AccountDevice row; counters, restrictions and media rows of the device
        /// are deleted by their own statements, not by this one.
        /// </summary>
        public override string DeleteAccountDevice =>
            "DELETE FROM \"AccountDevice\" WHERE \"device_id\" = @deviceId";
        public override string DeleteAccountViewColumns =>
            "EXECUTE BLOCK (id INTEGER = @id)\r\n                                                AS\r\n                                                DECLARE  Result varchar(64) = NULL;\r\n                                                DECLARE  RootView varchar(64) = NULL;\r\n                                                    BEGIN\r\n                                                SELECT \"AccountViewTree\".\"view_id\"\r\n                                                FROM \"AccountViewTree\"\r\n                                                INNER JOIN \"AccountListFolder\" ON \"AccountListFolder\".\"folder_id\" = \"AccountViewTree\".\"folder_id\"\r\n                                                WHERE \"AccountListFolder\".\"is_custom_folder\" = 1 AND \"view_id\" = :id into :Result;\r\n                                        \r\n                                                SELECT \"view_id\"\r\n                                                FROM \"AccountViewTree\"\r\n                                                WHERE \"folder_id\" IS NULL AND \"view_id\" = :id into :RootView;\r\n                                                    IF(Result IS NOT NULL OR RootView IS NOT NULL) then  DELETE FROM \"AccountViewColumns\" WHERE \"view_id\" = :id; END";
        /// <summary>
        /// The view counts as deletable when its tree row's parent is a custom folder (Result), or
        /// when its tree row has no parent folder (RootView). The IF condition is built from those
        /// two lookups.
        /// </summary>
        public override string DeleteView =>
            "EXECUTE BLOCK (id INTEGER = @id)\r\n                                                AS\r\n                                                DECLARE  Result varchar(64) = NULL;\r\n                                                DECLARE  RootView varchar(64) = NULL;\r\n                                                    BEGIN\r\n                                                SELECT \"AccountViewTree\".\"view_id\"\r\n                                                FROM \"AccountViewTree\"\r\n                                                INNER JOIN \"AccountListFolder\" ON \"AccountListFolder\".\"folder_id\" = \"AccountViewTree\".\"parent_folder_id\"\r\n                                                WHERE \"AccountListFolder\".\"is_custom_folder\" = 1 AND \"view_id\" = :id into :Result;\r\n                                        \r\n                                                SELECT \"view_id\"\r\n                                                FROM \"AccountViewTree\"\r\n                                                WHERE \"parent_folder_id\" IS NULL AND \"view_id\" = :id into :RootView;\r\n                                                    IF(Result IS NOT NULL OR RootView IS NOT NULL) then BEGIN DELETE FROM \"AccountViewTree\" WHERE \"view_id\" = :id;\r\n                                                                DELETE FROM \"AccountListView\" WHERE \"view_id\" = :id;\r\n                                                                DELETE FROM \"AccountViewAccounts\" WHERE \"view_id\" = :id; END\r\n                                                                END;";
           #endregion
        #region Insert
        public override string CheckFolderName =>
            "SELECT FIRST 1 1 FROM \"AccountViewTree\" \r\n                                                    WHERE \"folder_id\" IS NOT NULL \r\n                                                    AND (\"parent_folder_id\" = @parentFolderId OR (\"parent_folder_id\" IS NULL AND @parentFolderId IS NULL))\r\n                                                    AND \"name\" = @name ";
        /// <summary>
        /// Same duplicate-name test for views: rows with a view_id under the same parent, including
        /// the null-parent root case. A folder and a view may share a name, since each check looks
        /// only at its own kind of row.
        /// </summary>
        public override string CheckViewName =>
            "SELECT FIRST 1 1 FROM \"AccountViewTree\" \r\n                                                    WHERE \"view_id\" IS NOT NULL \r\n                                                    AND (\"parent_folder_id\" = @parentFolderId OR (\"parent_folder_id\" IS NULL AND @parentFolderId IS NULL))\r\n                                                    AND \"name\" = @name";
        /// <summary>
        /// Moves and edits a view in one statement. If the parent changes, tested three ways since
        /// != is unknown when either side is null, the view goes last under the new parent,
        /// MAX(position)+1 or 1 when empty, and old siblings at or after its old position shift
        /// down by 1; in old folder 5 holding positions 1, 2, 3, moving out 2 turns 3 into 2. Name,
        /// type and constraints are then written only at root or in a custom folder
        /// (is_custom_folder = 1); under any other folder only the move takes effect.
        /// </summary>
        public override string EditAccountDynamicView =>
            "EXECUTE BLOCK (\r\n                                                       viewName varchar(128) = @viewName,\r\n                                                       view_type integer = @view_type,\r\n                                                       constraintsJson blob sub_type text = @constraintsJson,\r\n                                                       viewId integer = @viewId,\r\n                                                       parentFolderId INT = @parentFolderId)\r\n                                                       AS\r\n                                                       DECLARE currentParentFolder INT;\r\n                                                       DECLARE currentPosition INT;\r\n                                                       DECLARE Result varchar(64) = NULL;\r\n                                                       DECLARE temp INT;\r\n                                                       BEGIN \r\n                                                         SELECT \r\n                                                             \"parent_folder_id\",\r\n                                                             \"position\"\r\n                                                          FROM \"AccountViewTree\"\r\n                                                          WHERE \"view_id\" = :viewId\r\n                                                         FOR UPDATE\r\n                                                         INTO :currentParentFolder, :currentPosition;\r\n\r\n                                                          IF(:currentParentFolder != :parentFolderId \r\n                                                             OR (:currentParentFolder IS NULL AND :parentFolderId IS NOT NULL) \r\n                                                             OR (:currentParentFolder IS NOT NULL AND :parentFolderId IS NULL)\r\n                                                          ) THEN\r\n                                                           BEGIN\r\n                                                               UPDATE \"AccountViewTree\" \r\n                                                               SET \"parent_folder_id\" = :parentFolderId, \r\n                                                               \"position\" = COALESCE(\r\n                                                                             (SELECT MAX(\"position\")+1 FROM \"AccountViewTree\" WHERE (\"parent_folder_id\" = :parentFolderId OR (:parentFolderId IS NULL AND \"parent_folder_id\" IS NULL))),1)\r\n                                                               WHERE \"view_id\" = :viewId;\r\n\r\n                                                                --update old folder\r\n                                                               SELECT COUNT(*)\r\n                                                               FROM \"AccountViewTree\"\r\n                                                               WHERE (\"parent_folder_id\" = :currentParentFolder OR (\"parent_folder_id\" IS NULL AND :currentParentFolder IS NULL)) \r\n                                                               AND \"position\" >= :currentPosition\r\n                                                               FOR UPDATE\r\n                                                               INTO :temp;\r\n\r\n                                                               UPDATE \"AccountViewTree\"\r\n                                                               SET \"position\" = \"position\" - 1\r\n                                                               WHERE (\"parent_folder_id\" = :currentParentFolder OR (\"parent_folder_id\" IS NULL AND :currentParentFolder IS NULL))\r\n                                                               AND \"position\" >= :currentPosition;\r\n                                                           END\r\n\r\n                                                           SELECT \"is_custom_folder\"\r\n                                                           FROM \"AccountListFolder\"\r\n                                                           WHERE \"folder_id\" = :parentFolderId into :Result; \r\n\r\n                                                           IF(:parentFolderId IS NULL OR Result = 1) THEN\r\n                                                           BEGIN\r\n                                                               UPDATE \"AccountListView\" SET \r\n                                                                    \"view_type\" = :view_type,\r\n                                                                    \"constraints_json\" = :constraintsJson\r\n                                                               WHERE \"view_id\" =  :viewId;\r\n\r\n                                                               UPDATE \"AccountViewTree\" SET \"name\" = :viewName WHERE \"view_id\" = :viewId;\r\n                                                           END\r\n                                                      END;";
        /// <summary>
        /// Existence check: returns the given id back when an AccountListFolder row has it, and an
        /// empty result otherwise.
        /// </summary>
        public override string GetFolderId =>
            "SELECT \"folder_id\" FROM \"AccountListFolder\" WHERE \"folder_id\" = @id";
        public override string GetViewFolderWithViews =>
            "WITH recursive folders\r\n                                                        AS\r\n                                                        (SELECT\r\n                                                           \"AccountListFolder\".\"folder_id\" \r\n                                                           ,\"AccountViewTree\".\"name\" \r\n                                                           ,\"AccountListFolder\".\"is_custom_folder\" \r\n                                                           ,\"AccountViewTree\".\"parent_folder_id\"  \r\n                                                            ,\"AccountViewTree\".\"position\"  \r\n                                                            ,0 AS lvl \r\n                                                            FROM \"AccountListFolder\" \r\n                                                            JOIN \"AccountViewTree\" ON  \"AccountViewTree\".\"folder_id\" = \"AccountListFolder\".\"folder_id\"\r\n                                                            WHERE \"AccountListFolder\".\"folder_id\" = @folderId               \r\n                                                            UNION ALL                 \r\n                                                            SELECT\r\n                                                            \"alf\".\"folder_id\"\r\n                                                            ,\"avt\".\"name\"\r\n                                                            ,\"alf\".\"is_custom_folder\"\r\n                                                            ,\"avt\".\"parent_folder_id\"\r\n                                                            ,\"avt\".\"position\"\r\n                                                            ,folders.lvl + 1 AS lvl\r\n                                                            FROM \"AccountViewTree\" AS \"avt\"\r\n                                                            JOIN \"AccountListFolder\" AS \"alf\"  ON  \"avt\".\"folder_id\" = \"alf\".\"folder_id\"     \r\n                                                            JOIN folders\r\n                                                                ON \"avt\".\"parent_folder_id\" = folders.\"folder_id\"     \r\n                                                            )\r\n                                                        SELECT\r\n                                                            *\r\n                                                        FROM folders";
        /// <summary>
        /// Creates a folder and returns its new id. The AccountListFolder insert supplies only
        /// is_custom_folder, and RETURNING puts the generated folder_id into the output id, which
        /// the tree row then reuses. The new tree row goes last among its siblings:
        /// MAX(position)+1, or 1 when MAX over no rows gives null; a parent with children at
        /// positions 1 to 3 gives position 4. The CASE is needed because = NULL never matches, so
        /// root siblings are found with IS NULL. SUSPEND emits the output as a one-row result the
        /// caller reads like a SELECT.
        /// </summary>
        public override string InsertAccountViewFolder =>
            "EXECUTE BLOCK (\r\n                                                        folderName varchar(64) = @folderName,\r\n                                                        isCustom int= @isCustom ,\r\n                                                        parentFolder int = @parentFolder)\r\n                                                        returns (id int)\r\n                                                        AS\r\n                                                        BEGIN\r\n                                                        INSERT INTO \"AccountListFolder\"\r\n                                                                    (\r\n                                                                    \"is_custom_folder\") \r\n                                                                    VALUES(:isCustom)\r\n                                                                    returning \"folder_id\" INTO :id;\r\n                                                         INSERT INTO \"AccountViewTree\" (\"folder_id\", \"parent_folder_id\", \"name\", \"position\")\r\n                                                         VALUES(\r\n                                                            :id,\r\n                                                            :parentFolder,\r\n                                                            :folderName,\r\n                                                            CASE\r\n                                                                WHEN :parentFolder IS NULL THEN COALESCE((SELECT MAX (\"position\")+1 FROM \"AccountViewTree\" WHERE \"parent_folder_id\" IS NULL),1)\r\n                                                                ELSE COALESCE((SELECT (MAX(\"position\")+1) FROM \"AccountViewTree\" WHERE \"parent_folder_id\" = :parentFolder),1)\r\n                                                            END);\r\n                                                        SUSPEND;\r\n                                                        END; ";
        public override string SelectViewByFolderIdQuery =>
            "SELECT \r\n                                                            \"d\".\"view_id\" AS \"view_id\", \r\n                                                            \"v\".\"name\" AS \"view_name\", \r\n                                                            \"d\".\"view_type\" AS \"view_type\", \r\n                                                            \"d\".\"constraints_json\" AS \"constraints_json\",\r\n                                                            \"v\".\"parent_folder_id\" AS \"parent_folder_id\", \r\n                                                            \"v\".\"position\" AS \"position\"\r\n                                                            FROM \"AccountListView\" as \"d\"\r\n                                                            Join \"AccountViewTree\" as \"v\" On \"d\".\"view_id\" = \"v\".\"view_id\"\r\n                                                            WHERE \"v\".\"parent_folder_id\" = @id";
        public override string InsertAccountView =>
            "EXECUTE BLOCK  (\r\n                                                   folderId integer = @folderId, \r\n                                                   viewName varchar(128)= @viewName, \r\n                                                   view_type integer= @view_type,\r\n                                                   constraintsJson blob sub_type text = @constraintsJson) \r\n                                                   returns(id int)\r\n                                                   AS\r\n                                                   DECLARE  Result varchar(64) = NULL;\r\n                                                   BEGIN \r\n                                                   SELECT \"is_custom_folder\"\r\n                                                   FROM \"AccountListFolder\"\r\n                                                   WHERE \"folder_id\" = :folderId into :Result; \r\n                                                      IF(:folderId IS NULL OR Result = 1) then                                        \r\n                                                      BEGIN\r\n                                                       select gen_id(\"GEN_AccountListView_ID\", 2) \r\n                                                        from rdb$database\r\n                                                        into :id; \r\n                                                        INSERT INTO \"AccountListView\"(\"view_id\", \"view_type\", \"constraints_json\")\r\n                                                              VALUES(:id, :view_type, :constraintsJson);\r\n\r\n                                                  INSERT INTO \"AccountViewTree\" (\"view_id\", \"parent_folder_id\", \"name\", \"position\")\r\n                                                    VALUES (\r\n                                                            :id, \r\n                                                            :folderId,\r\n                                                            :viewName,\r\n                                                                CASE \r\n                                                                WHEN :folderId IS NULL THEN COALESCE((SELECT MAX (\"position\")+1 FROM \"AccountViewTree\" WHERE \"parent_folder_id\" IS NULL),1)\r\n                                                                ELSE COALESCE((SELECT MAX(\"position\")+1 FROM \"AccountViewTree\" WHERE \"parent_folder_id\" = :folderId),2)\r\n                                                            END);\r\n                                                    SUSPEND;\r\n                                                    END\r\n                                                  end;";
        /// <summary>
        /// Renames a folder only if it is custom. The subquery gives null for an unknown folder id,
        /// and comparing null with 1 is unknown, so unknown and non-custom folders are both left
        /// unchanged without an error.
        /// </summary>
        public override string UpdateAccountViewFolderName =>
            "EXECUTE BLOCK (\r\n                                                            folderName varchar(64) = @folderName,\r\n                                                            folderId int = @folderId)\r\n                                                            AS\r\n                                                            BEGIN\r\n                                                            IF((SELECT \"is_custom_folder\" FROM \"AccountListFolder\" WHERE \"folder_id\" = :folderId) = 1) THEN\r\n                                                                BEGIN\r\n                                                                    UPDATE \"AccountViewTree\" SET \"name\" = :folderName WHERE \"folder_id\" = :folderId;\r\n                                                                END\r\n                                                            END;";

        /// <summary>
        /// The text ends with IN ( so the caller appends the id list and the closing parenthesis.
        /// The query returns how many distinct ids exist in AccountCounters on any device; for ids
        /// 1, 2 and 7 where only 1 and 7 have counter rows, the count is 2, so comparing it with
        /// the number of ids requested shows whether all were found.
        /// </summary>
        public override string CheckAccountExistance => "SELECT COUNT(DISTINCT \"account_id\") FROM \"AccountCounters\" WHERE \"account_id\" IN (";
        #endregion
        #region Move
        /// <summary>
        /// Reads the parent folder of a view's tree row; a root-level view returns a row holding
        /// null, while an unknown view id returns no row.
        /// </summary>
        public override string GetParentFolderIdByViewId =>
            "SELECT \"parent_folder_id\" FROM \"AccountViewTree\" WHERE \"view_id\" = @id";
        /// <summary>
        /// Renumbers a folder's children to 1, 2, 3, ... in their current position order, closing
        /// gaps. A cursor walks the children's node_id values sorted by position; each row gets
        /// position i, then i is read back as that row's new position plus 1. When FETCH finds no
        /// further row, row_count is 0 and the loop leaves. Children at positions 2, 5 and 9 end at
        /// 1, 2 and 3. The filter uses =, so a null folderId matches no children and root-level
        /// rows are not renumbered.
        /// </summary>
        public override string UpdateParentFolder =>
            "EXECUTE block( folderId INT = @folderId)\r\n                                                    AS\r\n                                                    DECLARE id INT;\r\n                                                    DECLARE i INT = 1;\r\n                                                    DECLARE nodes CURSOR FOR (SELECT \"node_id\"\r\n                                                                            FROM \"AccountViewTree\"\r\n                                                                            WHERE \"parent_folder_id\" = :folderId \r\n                                                                            ORDER BY \"position\" ASC);\r\n                                                    BEGIN\r\n                                                        OPEN nodes;\r\n                                                        while (1=1) do\r\n                                                        BEGIN\r\n                                                        FETCH nodes INTO :id;\r\n                                                        IF (row_count = 0) then leave;\r\n                                                        UPDATE \"AccountViewTree\" SET \"position\" = :i WHERE \"node_id\" = :id;\r\n                                                        SELECT \"position\" + 1 FROM \"AccountViewTree\" WHERE \"node_id\" = :id INTO :i;\r\n                                                        END\r\n                                                      CLOSE nodes;\r\n                                                   END;";
        /// <summary>
        /// Parent of a folder's tree row, looked up by folder_id; null for a root folder, no row
        /// for an unknown id.
        /// </summary>
        public override string GetParentFolderId =>
            "SELECT \"parent_folder_id\" FROM \"AccountViewTree\" WHERE \"folder_id\" = @folderId";
        /// <summary>
        /// Text is SqlQueries.DeleteFolderTreeBlockSql, returned unchanged.
        /// </summary>
        public override string DeleteFolder =>
            SqlQueries.DeleteFolderTreeBlockSql;
        /// <summary>
        /// Text is SqlQueries.UpdateDeviceListViewBlockSql, returned unchanged.
        /// </summary>
        public override string EditAccountFixedView =>
            SqlQueries.UpdateDeviceListViewBlockSql;
        /// <summary>
        /// Clears a view's AccountViewAccounts rows behind the same guard as
        /// DeleteAccountViewColumns: a custom-folder match on the row's own folder_id, or a tree
        /// row with this view_id and null folder_id. When neither lookup finds a row nothing is
        /// deleted. The leading space in the literal is only whitespace.
        /// </summary>
        public override string DeleteViewAccounts =>
            " EXECUTE BLOCK (id INTEGER = @id)\r\n                                                AS\r\n                                                DECLARE  Result varchar(64) = NULL;\r\n                                                DECLARE  RootView varchar(64) = NULL;\r\n                                                    BEGIN\r\n                                                SELECT \"AccountViewTree\".\"view_id\"\r\n                                                FROM \"AccountViewTree\"\r\n                                                INNER JOIN \"AccountListFolder\" ON \"AccountListFolder\".\"folder_id\" = \"AccountViewTree\".\"folder_id\"\r\n                                                WHERE \"AccountListFolder\".\"is_custom_folder\" = 1 AND \"view_id\" = :id into :Result;\r\n                                        \r\n                                                SELECT \"view_id\"\r\n                                                FROM \"AccountViewTree\"\r\n                                                WHERE \"folder_id\" IS NULL AND \"view_id\" = :id into :RootView;\r\n                                                    IF(Result IS NOT NULL OR RootView IS NOT NULL) then  DELETE FROM \"AccountViewAccounts\" WHERE \"view_id\" = :id; END";
        /// <summary>
        /// Account ids attached to a view; there is no ORDER BY, so their order is whatever the
        /// database returns.
        /// </summary>
        public override string SelectAccountsByViewId =>
            "SELECT \"account_id\"\r\n                                                            FROM \"AccountViewAccounts\"\r\n                                                            WHERE \"view_id\" = @id";
        /// <summary>
        /// Moves a folder to a 1-based slot under a parent. If the parent is unchanged, the folder
        /// first goes to MAX+1 and later siblings shift down, leaving it last. A slot beyond
        /// countRow, the target's row count, becomes MAX+1 (1 if empty); otherwise FIRST then
        /// descending order picks the position of the slot-th row. Rows from there on shift up, in
        /// branches split by null parent since = NULL never matches; the folder takes the slot, and
        /// a changed parent closes the old gap. Trace, same parent A1,B2,C3,F4, slot 2: F back at
        /// 4, B3,C4,F5, then F2.
        /// </summary>
        public override string UpdateFolder =>
            "EXECUTE block(\r\n                                                    folderId INT = @folderId,\r\n                                                    positionId INT = @positionId,\r\n                                                    parentFolderId INT = @parentFolderId)\r\n                                                    AS\r\n                                                    DECLARE currentParentFolder INT;\r\n                                                    DECLARE currentPosition INT;\r\n                                                    DECLARE temp INT;\r\n                                                    DECLARE countRow INT;\r\n                                                    BEGIN\r\n                                                    SELECT \r\n                                                        \"parent_folder_id\",\r\n                                                        \"position\"\r\n                                                    FROM \"AccountViewTree\"\r\n                                                    WHERE \"folder_id\" = :folderId\r\n                                                    INTO :currentParentFolder, :currentPosition;\r\n\r\n                                                    --change new folder\r\n                                                    IF(:currentParentFolder = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)) THEN\r\n                                                    BEGIN\r\n\r\n                                                        UPDATE \"AccountViewTree\"\r\n                                                        SET \"position\" = (SELECT MAX(\"position\")+1 FROM \"AccountViewTree\" WHERE (\"parent_folder_id\" = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)))\r\n                                                        WHERE \"folder_id\" = :folderId; \r\n\r\n                                                        SELECT Count(*) \r\n                                                        FROM \"AccountViewTree\" \r\n                                                        WHERE \"position\" > :currentPosition AND (\"parent_folder_id\" = :currentParentFolder OR (\"parent_folder_id\" IS NULL AND :currentParentFolder IS NULL))\r\n                                                        FOR UPDATE\r\n                                                        INTO :temp;\r\n\r\n                                                        UPDATE \"AccountViewTree\" \r\n                                                        SET \"position\" = \"position\" - 1\r\n                                                        WHERE \"position\" > :currentPosition AND (\"parent_folder_id\" = :currentParentFolder OR (\"parent_folder_id\" IS NULL AND :currentParentFolder IS NULL));\r\n\r\n                                                    END\r\n\r\n                                                    --calculate new position\r\n                                                    SELECT COUNT(*) \r\n                                                    FROM \"AccountViewTree\"\r\n                                                    WHERE (\"parent_folder_id\" = :parentFolderId OR (:parentFolderId IS NULL AND \"parent_folder_id\" IS NULL))\r\n                                                    INTO :countRow;\r\n\r\n                                                    IF(:countRow < :positionId )THEN\r\n                                                        BEGIN\r\n                                                            SELECT COALESCE(MAX(\"position\")+1, 1) \r\n                                                            FROM \"AccountViewTree\"\r\n                                                            WHERE (\"parent_folder_id\" = :parentFolderId OR (:parentFolderId IS NULL AND \"parent_folder_id\" IS NULL))\r\n                                                            INTO :positionId;\r\n                                                        END\r\n                                                    ELSE\r\n                                                        BEGIN\r\n                                                            SELECT FIRST 1 \"position\" \r\n                                                            FROM (\r\n                                                                SELECT FIRST (:positionId) * FROM \"AccountViewTree\" \r\n                                                                WHERE (\"parent_folder_id\" = :parentFolderId OR (:parentFolderId IS NULL AND \"parent_folder_id\" IS NULL)) \r\n                                                                ORDER BY \"position\") AS \"a\"\r\n                                                            ORDER BY \"position\" DESC\r\n                                                            INTO :positionId;\r\n                                                        END\r\n\r\n                                                    IF(:parentFolderId IS NULL) THEN\r\n                                                    BEGIN\r\n                                                        SELECT COUNT(*)\r\n                                                        FROM \"AccountViewTree\"\r\n                                                        WHERE \"parent_folder_id\" IS NULL AND \"position\" >= :positionId\r\n                                                        FOR UPDATE\r\n                                                        INTO :temp;\r\n\r\n                                                        UPDATE \"AccountViewTree\" \r\n                                                        SET \"position\" = \"position\" + 1\r\n                                                        WHERE \"parent_folder_id\" IS NULL AND \"position\" >= :positionId;\r\n                                                    END\r\n                                                    ELSE\r\n                                                    BEGIN\r\n                                                        SELECT COUNT(*)\r\n                                                        FROM \"AccountViewTree\"\r\n                                                        WHERE \"parent_folder_id\" = :parentFolderId AND \"position\" >= :positionId\r\n                                                        FOR UPDATE\r\n                                                        INTO :temp;\r\n\r\n                                                        UPDATE \"AccountViewTree\"\r\n                                                        SET \"position\" = \"position\" + 1\r\n                                                        WHERE \"parent_folder_id\" = :parentFolderId AND \"position\" >= :positionId;\r\n                                                    END\r\n\r\n                                                    --set new parent folder and new position\r\n                                                    UPDATE  \"AccountViewTree\"\r\n                                                    SET\r\n                                                        \"parent_folder_id\" = :parentFolderId,\r\n                                                        \"position\" = :positionId\r\n                                                    WHERE \"folder_id\" = :folderId;\r\n\r\n                                                    IF(:currentParentFolder != :parentFolderId\r\n                                                        OR (:currentParentFolder IS NULL AND :parentFolderId IS NOT NULL)\r\n                                                        OR (:currentParentFolder IS NOT NULL AND :parentFolderId IS NULL))\r\n                                                    THEN\r\n                                                    BEGIN\r\n                                                        --update old folder\r\n                                                        SELECT COUNT(*)\r\n                                                    FROM \"AccountViewTree\"\r\n                                                    WHERE (\"parent_folder_id\" = :currentParentFolder OR (\"parent_folder_id\" IS NULL AND :currentParentFolder IS NULL)) AND \"position\" >= :currentPosition\r\n                                                    FOR UPDATE\r\n                                                    INTO :positionId;\r\n\r\n                                                    UPDATE \"AccountViewTree\"\r\n                                                    SET \"position\" = \"position\" - 1\r\n                                                    WHERE (\"parent_folder_id\" = :currentParentFolder OR (\"parent_folder_id\" IS NULL AND :currentParentFolder IS NULL)) AND \"position\" >= :currentPosition;\t\r\n                                                    END\r\n                                                    END";
        /// <summary>
        /// Text is SqlQueries.MoveViewBlockSql, returned unchanged.
        /// </summary>
        public override string MoveView =>
            SqlQueries.MoveViewBlockSql;
        #endregion
        #region Export xml
        /// <summary>
        /// Device, id and name for every counter row. The ORDER BY casts each account_id other than
        /// the literal 'Other' to NUMERIC(10,0), so ids sort by value, 9 before 10, rather than as
        /// text where '10' precedes '9'. Any other non-numeric account_id makes that cast raise a
        /// conversion error, so this ordering relies on ids being digit strings apart from 'Other'.
        /// </summary>
        public override string GetAllAccountsSourceInfo =>
            "SELECT \"AccountCounters\".\"device_id\", \"AccountCounters\".\"account_id\", \"AccountCounters\".\"account_name\" \r\n                                                            FROM \"AccountCounters\"\r\n                                                            ORDER BY\r\n                                                                CASE\r\n                                                                    WHEN \"AccountCounters\".\"account_id\" = 'Other' THEN 'other'\r\n                                                                    ELSE CAST(\"AccountCounters\".\"account_id\" AS Numeric(10, 0))\r\n                                                                END";
        public override string GetAccountSourceInfo =>
            "SELECT \"AccountCounters\".\"device_id\", \"AccountCounters\".\"account_id\", \"AccountCounters\".\"account_name\" \r\n                                                        FROM \"AccountCounters\"\r\n                                                        WHERE \"AccountCounters\".\"account_id\" IN (@accountIds)\r\n                                                        ORDER BY\r\n                                                            CASE\r\n                                                                WHEN \"AccountCounters\".\"account_id\" = 'Other' THEN 'other'\r\n                                                                ELSE CAST(\"AccountCounters\".\"account_id\" AS Numeric(10, 0))\r\n                                                            END";
        #endregion
        #region GetAccountNameByID
        /// <summary>
        /// Looks up the name by account_id alone, without a device filter, so an account stored
        /// under several devices can return several rows, one per counter row.
        /// </summary>
        public override string GetAccountNameById =>
            "SELECT \"account_name\" FROM \"AccountCounters\" WHERE \"account_id\" = @accountId";
        #endregion
        
        /// <summary>
        /// Reads the Configuration row whose key is warningLevel; its value column is the one
        /// UpdateWarningLevel writes, and SELECT * returns every column of that table.
        /// </summary>
        public override string GetWarningLevel =>
            "SELECT * FROM \"Configuration\" WHERE \"key\" = 'warningLevel'";
        
        public override string UpdateWarningLevel =>
            "UPDATE \"Configuration\" \r\n                                                      SET \"value\" = @warningLevel\r\n                                                      WHERE \"key\" = 'warningLevel'";

        /// <summary>
        /// Text comes from SqlQueries.BuildViewValuesInsert, given the number of accounts.
        /// </summary>
        public override string InsertAccountViewAccounts(int accountsCount) =>
            SqlQueries.BuildViewValuesInsert(accountsCount);

        /// <summary>
        /// Text comes from SqlQueries.BuildViewColumnsInsert, given the number of columns.
        /// </summary>
        public override string InsertAccountViewColumns(int columnsCount) =>
            SqlQueries.BuildViewColumnsInsert(columnsCount);

        /// <summary>
        /// Built by SqlQueries.BuildDeviceIdsByAccountQuery from the account id list, passed
        /// through unchanged.
        /// </summary>
        public override string GetManagedDevicesAccounts(List<string> accountIds) =>
            SqlQueries.BuildDeviceIdsByAccountQuery(accountIds);
        /// <summary>
        /// Built by SqlQueries.BuildAccountPageWithViewFilter; the nullable viewId is passed
        /// through unchanged together with the paging, constraint and sort arguments.
        /// </summary>
        public override string CreateQueryToGetAccountsForFixViewPage(int? viewId, string queryColumns, int pageNumber, int accountsPerPage, string constraint, string sortColumn, string sortOrder) =>
            SqlQueries.BuildAccountPageWithViewFilter(viewId, queryColumns, pageNumber, accountsPerPage, constraint, sortColumn, sortOrder);

        public override string GetAccountIdsForView(string constraintQuery) =>
            "SELECT \"AccountCounters\".\"account_id\" FROM \"AccountCounters\" " + constraintQuery + "\r\n                        ORDER BY \r\n                        CASE\r\n                            WHEN \"AccountCounters\".\"account_id\" = 'Other' THEN 'other'\r\n                            ELSE CAST(\"AccountCounters\".\"account_id\" AS Numeric(10, 0))\r\n                        END";
    }
}
