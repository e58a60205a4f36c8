/*
 * Supplies the SQL Server text for job accounting: device accounting settings, per-account
 * counters and restrictions, media lists, and a tree of folders and list views that users arrange.
 * The class holds no state. Each property returns a fixed string with named @ parameters that the
 * caller binds, and a few methods build text at run time or hand their arguments to
 * AccountQueries.AccountQueries2. The insert properties and CheckAccountExistance are only
 * prefixes, so the caller must append the rest of the statement before running them. The tree
 * scripts keep a position for each node within its parent folder, where a NULL parent means the
 * root. They shift sibling positions up or down whenever a node enters or leaves a parent.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.JobAccounting.Query
{
    // Class represents queries to SQL Server database
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        // SQL Query to save account media to database
        public override string InsertAccountMedia
        {
            // Each getter builds and returns the same verbatim literal on every call, so instances
            // of this class can be shared freely.
            get
            {
                // The text stops after the column list and a trailing space, so it cannot run
                // alone. The caller must append a VALUES clause or a SELECT whose values follow
                // device_id, media_id, paper_size and media_type in that order.
                return @"INSERT INTO AccountMedia
                                                            ([device_id]
                                                            ,[media_id]
                                                            ,[paper_size]
                                                            ,[media_type]) ";
            }
        }

        // SQL Query to save account media list to database
        public override string InsertAccountMediaList
        {
            // Like InsertAccountMedia, this returns only the head of an INSERT statement.
            get
            {
                // There are three target columns here, so the appended values must come in the
                // order device_id, media_type, media_name.
                return @"INSERT INTO AccountMediaList
                                                            ([device_id]
                                                            ,[media_type]
                                                            ,[media_name]) ";
            }
        }

        // SQL Query to save account counters to database
        public override string InsertAccountCounters
        {
            // This returns only a column-list prefix, like the other insert properties.
            get
            {
                // The appended values must match these 39 columns one for one and in this order.
                // The same columns, minus device_id and account_id, are set by
                // UpdateAccountCounters, which finds a row by the device_id and account_id pair.
                return @"INSERT INTO AccountCounters
                                                            ([device_id]
                                                            ,[account_id]
                                                            ,[account_status]
                                                            ,[account_status_int]
                                                            ,[account_name]
                                                            ,[account_subname]
                                                            ,[print_total]
                                                            ,[print_fullcolor]
                                                            ,[print_singlecolor]
                                                            ,[print_monocolor]
                                                            ,[copy_total]
                                                            ,[copy_fullcolor]
                                                            ,[copy_singlecolor]
                                                            ,[copy_monocolor]
                                                            ,[fax_receive]
                                                            ,[scan_total]
                                                            ,[scan_copy]
                                                            ,[scan_fax]
                                                            ,[scan_other]
                                                            ,[fax_transmission_pages]
                                                            ,[fax_transmission_time]
                                                            ,[duplex_1_sided]
                                                            ,[duplex_2_sided]
                                                            ,[combine_none]
                                                            ,[combine_2_in_1]
                                                            ,[combine_4_in_1]
                                                            ,[ps_1]
                                                            ,[ps_2]
                                                            ,[ps_3]
                                                            ,[ps_4]
                                                            ,[ps_5]
                                                            ,[ps_other]
                                                            ,[updated]
                                                            ,[copy_fullcolor_level1]
                                                            ,[copy_fullcolor_level2]
                                                            ,[copy_fullcolor_level3]
                                                            ,[print_fullcolor_level1]
                                                            ,[print_fullcolor_level2]
                                                            ,[print_fullcolor_level3]) ";
            }
        }

        /// <summary>
        /// SQL Query prefix to save account restrictions to database; it lists the target columns
        /// and the caller appends the values.
        /// </summary>
        public override string InsertAccountRestrictions
        {
            // The getter returns the same text on every call, and no parameter placeholders appear
            // in it.
            get
            {
                // Thirteen columns are listed. Rows are identified by device_id plus account_id,
                // and both UpdateAccountRestrictions and the join in
                // GetAccountCountersWithRestrictions match on that pair.
                return @"INSERT INTO AccountRestrictions
                                                            ([device_id]
                                                            ,[account_id]
                                                            ,[print_total_r]
                                                            ,[print_fullcolor_r]
                                                            ,[print_singlecolor_r]
                                                            ,[copy_total_r]
                                                            ,[copy_fullcolor_r]
                                                            ,[copy_singlecolor_r]
                                                            ,[scan_total_r]
                                                            ,[scan_other_r]
                                                            ,[fax_transmission_r]
                                                            ,[fax_transmission_port_r]
                                                            ,[total_counter]) ";
            }
        }

        // SQL Query to save account device to database
        public override string InsertAccountDevice
        {
            // This returns only a prefix; the caller supplies values for the two columns.
            get
            {
                // Only device_id and manage are written. The other settings columns are filled
                // later by UpdateAccountDevice, whose WHERE clause needs this row to exist
                // already.
                return @"INSERT INTO AccountDevice ([device_id],[manage]) ";
            }
        }

        // SQL Query to update accounting device parameters in database
        public override string UpdateAccountDevice
        {
            // The returned text is a complete statement, ready to run once all thirteen parameters
            // are bound.
            get
            {
                // The parameters use camelCase names, unlike the snake_case names in the counter
                // queries, so the caller must bind exactly these names. [manage] is not touched.
                // If no row has @deviceId, the statement changes nothing and raises no error.
                return @"UPDATE [AccountDevice] 
              SET [number_accounts] = @numberAccounts,
                  [limit_counter_unit] = @limitCounterUnit,
                  [limit_counter_max] = @limitCounterMax,
                  [account_mode_main] = @accountModeMain,
                  [account_mode] = @accountMode,
                  [error_report] = @errorReport,
                  [limit_report] = @limitReport,
                  [job_error] = @jobError,
                  [job_limit] = @jobLimit,
                  [print_permission] = @printPermission,
                  [copy_counter] = @copyCounter,
                  [management_type] = @managementType
              WHERE [device_id] = @deviceId";
            }
        }

        // SQL Query to update device management status in database
        public override string UpdateAccountDeviceManage
        {
            // This returns an upsert, so the caller needs no earlier existence check.
            get
            {
                // Tries the UPDATE first and reads @@ROWCOUNT at once, because any later statement
                // would reset it. When no row matched (an unknown device), it inserts a new row
                // with the same two values. For example, calling it for a new device with @manage
                // = 1 creates the row, and a second call only updates it.
                return @"UPDATE [AccountDevice] 
              SET [manage] = @manage
              WHERE [device_id] = @deviceId;

              IF @@ROWCOUNT = 0
                INSERT INTO [AccountDevice]
                    ([device_id], [manage])
                VALUES
                    (@deviceId, @manage);";
            }
        }

        // SQL Query to select accounting device by device id from database
        public override string GetAccountingDevice
        {
            // The getter returns a single SELECT filtered by one device id.
            get
            {
                // The LEFT JOINs keep the device row even when base info or network rows are
                // missing, and those columns then come back NULL. A device with two rows in
                // DeviceNetworkInterfaces yields two result rows that differ only in ip_address.
                return @"SELECT
                a.device_id,
                a.manage,
                a.number_accounts,
                a.limit_counter_unit,
                a.limit_counter_max,
                a.account_mode_main,
                a.account_mode,
                a.error_report,
                a.limit_report,
                a.job_error,
                a.job_limit,
                a.print_permission,
                a.copy_counter,
                a.management_type,
                dbi.model_name,
                dbi.base_model_name,
                dni.ip_address
            FROM [AccountDevice] AS a
            LEFT JOIN [DeviceBaseInfo] As dbi
                ON a.device_id = dbi.device_id
            LEFT JOIN [DeviceNetworkInterfaces] As dni
                ON a.device_id = dni.device_id
            WHERE a.device_id = @deviceId;";
            }
        }

        /// <summary>
        /// SQL Query to select all accounting devices with a given management status, along with
        /// their model names.
        /// </summary>
        public override string GetAccountingDevicesByManage
        {
            // The getter returns the same SELECT as GetAccountingDevice, but filtered by manage
            // instead of device id.
            get
            {
                // There is no join to DeviceNetworkInterfaces, so the result has no ip_address
                // column and interface rows cannot multiply it. Devices without a DeviceBaseInfo
                // row still appear, with NULL model names.
                return @"SELECT
                a.device_id,
                a.manage,
                a.number_accounts,
                a.limit_counter_unit,
                a.limit_counter_max,
                a.account_mode_main,
                a.account_mode,
                a.error_report,
                a.limit_report,
                a.job_error,
                a.job_limit,
                a.print_permission,
                a.copy_counter,
                a.management_type,
                dbi.model_name,
                dbi.base_model_name
            FROM [AccountDevice] AS a
            LEFT JOIN [DeviceBaseInfo] As dbi
                ON a.device_id = dbi.device_id
            WHERE a.manage = @manage;";
            }
        }

        // SQL Query to select device management status by device id from database
        public override string GetDeviceManagementStatus
        {
            // The getter returns a single-column lookup.
            get
            {
                // An unknown device returns no row at all. That differs from a row whose manage
                // value is 0 or NULL, so the caller should test for an empty result.
                return @"SELECT [manage] FROM [AccountDevice] WHERE [device_id] = @deviceId";
            }
        }

        // SQL Query to select managed device ids from database
        public override string GetDevicesByBatch
        {
            // The getter returns one page of managed device ids.
            get
            {
                // Only rows with manage = 1 are read. OFFSET/FETCH needs the ORDER BY, and
                // device_id breaks ties so pages stay stable. Devices without history get a NULL
                // rating, and SQL Server sorts NULL lowest, so they come last in DESC order. For
                // example, with @batch_size = 50, offsets 0, 50, 100 walk the list.
                return @"SELECT ad.device_id FROM [AccountDevice] AS ad
              LEFT JOIN [DeviceActivityHistory] AS dah
              ON ad.device_id = dah.device_id
              WHERE ad.manage = 1
              ORDER BY ""activity_rating"" DESC, ""device_id""
              OFFSET @offset ROWS
              FETCH NEXT @batch_size ROWS ONLY";
            }
        }

        // SQL Query to update account counters in database
        public override string UpdateAccountCounters
        {
            // The getter returns a full UPDATE keyed by device and account.
            get
            {
                // Every counter column is overwritten, and the key columns are left as they are.
                // If the device_id and account_id pair has no row yet, zero rows change, so new
                // accounts must go through InsertAccountCounters instead.
                return @"UPDATE [AccountCounters] 
              SET [account_status] = @account_status,
                  [account_status_int] = @account_status_int,
                  [account_name] = @account_name,
                  [account_subname] = @account_subname,
                  [print_total] = @print_total,
                  [print_fullcolor] = @print_fullcolor,
                  [print_singlecolor] = @print_singlecolor,
                  [print_monocolor] = @print_monocolor,
                  [copy_total] = @copy_total,
                  [copy_fullcolor] = @copy_fullcolor,
                  [copy_singlecolor] = @copy_singlecolor,
                  [copy_monocolor] = @copy_monocolor,
                  [fax_receive] = @fax_receive,
                  [scan_total] = @scan_total,
                  [scan_copy] = @scan_copy,
                  [scan_fax] = @scan_fax,
                  [scan_other] = @scan_other,
                  [fax_transmission_pages] = @fax_transmission_pages,
                  [fax_transmission_time] = @fax_transmission_time,
                  [duplex_1_sided] = @duplex_1_sided,
                  [duplex_2_sided] = @duplex_2_sided,
                  [combine_none] = @combine_none,
                  [combine_2_in_1] = @combine_2_in_1,
                  [combine_4_in_1] = @combine_4_in_1,
                  [ps_1] = @ps_1,
                  [ps_2] = @ps_2,
                  [ps_3] = @ps_3,
                  [ps_4] = @ps_4,
                  [ps_5] = @ps_5,
                  [ps_other] = @ps_other,
                  [updated] = @updated,
                  [copy_fullcolor_level1] = @copy_fullcolor_level1,
                  [copy_fullcolor_level2] = @copy_fullcolor_level2,
                  [copy_fullcolor_level3] = @copy_fullcolor_level3,
                  [print_fullcolor_level1] = @print_fullcolor_level1,
                  [print_fullcolor_level2] = @print_fullcolor_level2,
                  [print_fullcolor_level3] = @print_fullcolor_level3
              WHERE [device_id] = @device_id AND [account_id] = @account_id;";
            }
        }

        // SQL Query to update account restrictions in database
        public override string UpdateAccountRestrictions
        {
            // The getter returns a full UPDATE keyed by device and account.
            get
            {
                // Updates the eleven restriction values for one device and account pair. If that
                // pair has no row, nothing happens, so new pairs must be created with
                // InsertAccountRestrictions.
                return @"UPDATE [AccountRestrictions] 
              SET [print_total_r] = @print_total_r,
                  [print_fullcolor_r] = @print_fullcolor_r,
                  [print_singlecolor_r] = @print_singlecolor_r,
                  [copy_total_r] = @copy_total_r,
                  [copy_fullcolor_r] = @copy_fullcolor_r,
                  [copy_singlecolor_r] = @copy_singlecolor_r,
                  [scan_total_r] = @scan_total_r,
                  [scan_other_r] = @scan_other_r,
                  [fax_transmission_r] = @fax_transmission_r,
                  [fax_transmission_port_r] = @fax_transmission_port_r,
                  [total_counter] = @total_counter
              WHERE [device_id] = @device_id AND [account_id] = @account_id;";
            }
        }

        /// <summary>
        /// SQL Query to move a dynamic list view into a given folder, appending it at the end, and
        /// to update its type, constraints and name.
        /// </summary>
        public override string EditAccountDynamicView
        {
            // The script reads the view's current parent and position first, because both the move
            // test and the gap closing in the old folder need the old values.
            get
            {
                // The three-part parent test treats a NULL parent as root, since != on NULL is
                // never true. On a move, the view gets the new folder's MAX(position)+1, or 1 if
                // that folder is empty, and the old siblings above it shift down. For example, old
                // positions 1,2,3,4 with the view at 2 become 1,2,3. The move runs even when the
                // target folder is not custom, but type, constraints and name change only for root
                // or custom folders.
                return @"DECLARE @current_parent_folder INT;
                                                        DECLARE @current_position INT;
                                                      
                                                        SELECT 
                                                            @current_parent_folder = [parent_folder_id] ,
                                                            @current_position = [position]
                                                        FROM [AccountViewTree] WITH (UPDLOCK)
                                                        WHERE  view_id = @viewId
                                                    
                                                        IF(@current_parent_folder != @parentFolderId 
                                                            OR (@current_parent_folder IS NULL AND @parentFolderId IS NOT NULL) 
                                                            OR (@current_parent_folder IS NOT NULL AND @parentFolderId IS NULL)
                                                        )
                                                        BEGIN
                                                            --set new parent folder and new position
                                                            UPDATE [AccountViewTree]
                                                            SET [parent_folder_id] = @parentFolderId,
                                                            [position] = COALESCE(
                                                                (SELECT MAX(position)+1 FROM [AccountViewTree] WITH (UPDLOCK) WHERE ([parent_folder_id] = @parentFolderId OR (@parentFolderId IS NULL AND [parent_folder_id] IS NULL))),1)
                                                            WHERE [view_id] = @viewId;

                                                            --update old folder
                                                            SELECT 1
                                                            FROM [AccountViewTree] WITH (UPDLOCK)
                                                            WHERE [position] > @current_position 
                                                            AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))

                                                            UPDATE [AccountViewTree]
                                                            SET [position] = [position] - 1
                                                            WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))
                                                            AND [position] > @current_position;
                                                        END 

                                                        IF (@parentFolderId IS NULL OR
                                                        (SELECT [is_custom_folder]
                                                        FROM [AccountListFolder]
                                                        WHERE [folder_id] = @parentFolderId) = 1)
                                                        BEGIN
                                                            UPDATE [AccountListView]
                                                            SET [view_type] = @view_type, [constraints_json] = @constraintsJson
                                                            WHERE view_id = @viewId;

                                                            UPDATE [AccountViewTree] SET [name] = @viewName WHERE view_id = @viewId;
                                                        END ";
            }
        }

        // SQL Query to get media by device id from database
        public override string GetAccountMedia
        {
            // The getter returns a SELECT * filtered by device.
            get
            {
                // SELECT * returns whatever columns the table has, so callers that read by column
                // name follow the table schema. An unknown device gives an empty result.
                return @"SELECT * FROM [AccountMedia] WHERE [device_id] = @deviceId";
            }
        }

        // SQL Query to get media list by device id from database
        public override string GetAccountMediaList
        {
            // The getter returns a SELECT * filtered by device.
            get
            {
                // Returns all media list rows of the device; an empty result means no list was
                // stored.
                return @"SELECT * FROM [AccountMediaList] WHERE [device_id] = @deviceId";
            }
        }

        // SQL Query to get account counters by device id from database
        public override string GetAccountCountersList
        {
            // The getter returns a SELECT * filtered by device.
            get
            {
                // Returns one row per account stored for the device.
                return @"SELECT * FROM [AccountCounters] WHERE [device_id] = @deviceId";
            }
        }

        // SQL Query to get account counters joined with restrictions by device id from database
        public override string GetAccountCountersWithRestrictions
        {
            // The getter returns the counters of one device with their restrictions attached.
            get
            {
                // The restrictions are filtered by device inside the derived table, so an account
                // id matches only restrictions of the same device. Accounts without restrictions
                // still appear, with NULL restriction columns. SELECT * over both sides returns
                // device_id and account_id twice.
                return @"SELECT * FROM [AccountCounters] AS ac
            LEFT JOIN ( SELECT * FROM [AccountRestrictions] AS ar WHERE ar.device_id = @deviceId ) AS ar2
                ON ac.account_id = ar2.account_id
            WHERE ac.device_id = @deviceId";
            }
        }

        // SQL Query to get List View by view id from database
        public override string GetViewByViewIdQuery
        {
            // The getter returns a single-view lookup by id.
            get
            {
                // The inner join returns nothing when the view lacks either its AccountListView
                // row or its AccountViewTree row. The tree's name column is exposed as view_name.
                return @"SELECT 
                                                        d.view_id AS view_id, 
                                                        v.name AS view_name, 
                                                        d.view_type AS view_type, 
                                                        d.constraints_json AS constraints_json,
                                                        v.parent_folder_id AS parent_folder_id, 
                                                        v.position AS position
                                                        FROM [AccountListView] as d
                                                        Join [AccountViewTree] as v On d.view_id = v.view_id 
                                                        WHERE d.view_id = @id";
            }
        }

        // SQL Query to get columns list view by view if from database
        public override string GetColumnsByViewId
        {
            // The getter returns the column ids of one view.
            get
            {
                // The order comes from column_order, so the caller gets the columns in display
                // order rather than by id.
                return @"SELECT [column_id] FROM [AccountViewColumns] WHERE [view_id]=@id ORDER BY [column_order]";
            }
        }

        /// <summary>
        /// SQL query to select every node of the account view tree, folders and views alike, with
        /// the view type of views.
        /// </summary>
        public override string SelectAllAccountsFolders
        {
            // The getter returns the whole tree in one flat, ordered result.
            get
            {
                // Folder nodes have no AccountListView match, so their view_type is NULL. SQL
                // Server sorts NULL first in ascending order, so root nodes come first in position
                // order, followed by each folder's children. For example, the root items at
                // positions 1 and 2 are followed by the children of folder 3 at positions 1 and 2.
                return @"SELECT 
                                                        av.name AS name,
                                                        av.folder_id AS folder_id,
                                                        av.position AS position,
                                                        av.view_id AS view_id,
                                                        av.parent_folder_id AS parent_folder_id,
                                                        a.view_type AS view_type
                                                        FROM [AccountViewTree] AS av
                                                        LEFT JOIN [AccountListView] as a On av.view_id = a.view_id
                                                        ORDER BY av.parent_folder_id, av.position";
            }
        }

        // SQL Query to get unique accounts count in database
        public override string GetUniqueAccountsCount
        {
            // The getter returns a single scalar.
            get
            {
                // Counts each account id once across all devices. For example, account 5 stored
                // for two devices adds 1 to the count.
                return @"SELECT COUNT(DISTINCT([account_id])) AS [count] FROM [AccountCounters]";
            }
        }

        // SQL query from database to select accounts from database that will be shown in view page
        public override string GetAccountsForViewPage(List<string> columns, string constraint, int pageNumber, int itemsPerPage, string sortColumn, string sortOrder)
        {
            // Passes every argument unchanged to
            // AccountQueries.AccountQueries2.BuildAccountCountersPageQuery and returns its string;
            // nothing is checked here.
            return AccountQueries.AccountQueries2.BuildAccountCountersPageQuery(columns, constraint, pageNumber, itemsPerPage, sortColumn, sortOrder);
        }

        /// <summary>
        /// Gets SQL query to select account from database that will be shown in view page
        /// </summary>
        /// <param name="queryColumns">Columns list, that can be not part of view (are used for constraints)</param>
        /// <param name="constraint">CteringAccounts.Shared.Abstraction.IAccountsViewConstraint constraint</param>
        /// <param name="sortColumn">Column on that accounts are sorted</param>
        /// <param name="sortOrder">Order by obtained from sort column</param>
        /// <param name="itemsPerPage">Number of accounts returned per page based on sort and constrain</param>
        /// <param name="pageNumber">Page number that will be shown</param>
        /// <returns>SQL query</returns>
        public override string GetAccountsForView(string queryColumns, string constraint, string sortColumn, string sortOrder, int itemsPerPage, int pageNumber)
        {
            // Forwards to BuildAccountCountersQuery. Unlike GetAccountsForViewPage, the columns
            // arrive as one string and items per page comes before the page number, so the
            // argument order matters.
            return AccountQueries.AccountQueries2.BuildAccountCountersQuery(queryColumns, constraint, sortColumn, sortOrder, itemsPerPage, pageNumber);
        }

        /// <summary>
        /// SQL query to select the copy_counter setting of a device, exposed under the name balance
        /// pattern.
        /// </summary>
        public override string GetBalancePattern
        {
            // The getter returns a single-column lookup.
            get
            {
                // An unknown device returns no row, while a stored NULL returns one row holding
                // NULL.
                return @"SELECT [copy_counter] FROM [AccountDevice] WHERE [device_id] = @deviceId";
            }
        }

        /// <summary>
        /// SQL query to list accounts stored for devices other than the given one.
        /// </summary>
        public override string GetAccountsFromOtherDevices
        {
            // The getter returns the account ids, names and subnames.
            get
            {
                // The 'Other' account and the given device are both excluded. There is no
                // DISTINCT, so an account stored for three other devices appears three times, and
                // the sort by account_id places those rows next to each other.
                return @"SELECT [account_id], [account_name], [account_subname]
              FROM [AccountCounters]
              WHERE [account_id] != 'Other' and [device_id] != @deviceId
              ORDER BY [account_id], [account_name]";
            }
        }

        // SQL Query to delete account media from database
        public override string DeleteAccountMedia
        {
            // The getter returns a DELETE for one device.
            get
            {
                // Deleting for a device that has no rows affects zero rows and raises no error.
                return @"DELETE  FROM [AccountMedia] WHERE [device_id] = @deviceId";
            }
        }

        // SQL Query to delete account media list from database
        public override string DeleteAccountMediaList
        {
            // The getter returns a DELETE for one device.
            get
            {
                // Removes the device's whole media list; zero matching rows is not an error.
                return @"DELETE  FROM [AccountMediaList] WHERE [device_id] = @deviceId";
            }
        }

        // SQL Query to delete account counters from database
        public override string DeleteAccountCounters
        {
            // The getter returns a DELETE filtered by device and account list.
            get
            {
                // Only rows of the given device are removed, so the same account ids stored for
                // other devices stay in place.
                return @"DELETE  FROM [AccountCounters]
            WHERE [device_id] = @deviceId AND [account_id] IN (@accountIds)";
            }
        }

        // SQL Query to delete account restrictions from database
        public override string DeleteAccountRestrictions
        {
            // The getter returns a DELETE filtered by device and account list.
            get
            {
                // Mirrors DeleteAccountCounters on the restrictions table, using the same device
                // and account filter.
                return @"DELETE  FROM [AccountRestrictions]
            WHERE [device_id] = @deviceId AND [account_id] IN (@accountIds)";
            }
        }

        // SQL Query to delete account device data from database
        public override string DeleteAccountDevice
        {
            // The getter returns a DELETE for one device.
            get
            {
                // Removes only the AccountDevice row. The counters, restrictions and media of the
                // device are deleted by their own queries.
                return @"DELETE  FROM [AccountDevice] WHERE [device_id] = @deviceId";
            }
        }

        // SQL Query to delete list view columns from database
        public override string DeleteAccountViewColumns
        {
            // The getter returns a conditional DELETE.
            get
            {
                // The delete runs only when the tree row for view @id has a folder_id in a custom
                // AccountListFolder, or a NULL folder_id. Otherwise the statement does nothing and
                // reports no error.
                return @$"IF (EXISTS (SELECT [AccountViewTree].[view_id]
                                                FROM [AccountViewTree] INNER JOIN [AccountListFolder] ON [AccountListFolder].[folder_id] = [AccountViewTree].[folder_id]
                                                WHERE [AccountListFolder].[is_custom_folder] = 1 AND AccountViewTree.view_id = @id)
                                                OR EXISTS(SELECT [view_id]
                                                FROM [AccountViewTree]
                                                WHERE [folder_id] IS NULL AND view_id = @id)) DELETE FROM [AccountViewColumns] WHERE view_id = @id";
            }
        }

        // SQL Query to delete list view from database
        public override string DeleteView
        {
            // The getter returns a guarded three-table delete.
            get
            {
                // The guard allows deleting views placed at the root or inside a custom folder.
                // The tree node, the view definition and its account links are then removed
                // together. Column rows are not touched here and are deleted by
                // DeleteAccountViewColumns.
                return @$"IF (EXISTS (SELECT [AccountViewTree].[view_id]
                                                FROM [AccountViewTree] INNER JOIN [AccountListFolder] ON [AccountListFolder].[folder_id] = [AccountViewTree].[parent_folder_id]
                                                WHERE [AccountListFolder].[is_custom_folder] = 1 AND AccountViewTree.view_id = @id)
                                                OR EXISTS(SELECT [view_id]
                                                FROM [AccountViewTree]
                                                WHERE [parent_folder_id] IS NULL AND view_id = @id)) BEGIN
                                               DELETE FROM [AccountViewTree] WHERE view_id = @id;
                                               DELETE FROM [AccountListView] WHERE view_id = @id;
                                               DELETE FROM [AccountViewAccounts] WHERE view_id = @id;
                                           END";
            }
        }

        // SQL query from database to check folder with specific name already exist
        public override string CheckFolderName
        {
            // The getter returns an existence probe.
            get
            {
                // Type 1 rows are folders. The query returns one row holding 1 when a sibling
                // folder with that name exists and an empty result otherwise. The OR branch makes
                // two root-level folders count as siblings.
                return @"SELECT TOP 1 1
                                                    FROM [AccountViewTree]
                                                    WHERE [type] = 1
                                                    AND ([parent_folder_id] = @parentFolderId OR ([parent_folder_id] IS NULL AND @parentFolderId IS NULL))
                                                    AND [name] = @name";
            }
        }

        // SQL query from database to check view with specific name already exist
        public override string CheckViewName
        {
            // The getter returns an existence probe.
            get
            {
                // Same test as CheckFolderName, but for type 2 rows (views), so a folder and a
                // view may share a name under one parent.
                return @"SELECT TOP 1 1  
                                                    FROM [AccountViewTree] 
                                                    WHERE [type] = 2 
                                                    AND ([parent_folder_id] = @parentFolderId OR ([parent_folder_id] IS NULL AND @parentFolderId IS NULL)) 
                                                    AND [name] = @name ";
            }
        }

        // SQL query from database to get folder with views by specific parent folder id
        public override string GetViewFolderWithViews
        {
            // The getter returns a recursive query over folders.
            get
            {
                // The anchor picks folder @folderId at lvl 0. Each recursion adds folders whose
                // parent is already in the set, at lvl + 1. Because both parts join
                // AccountListFolder, only folder nodes are returned. For example, folder 5 holding
                // folder 7, which holds folder 9, yields levels 0, 1 and 2.
                return @"WITH folders
                                                        AS
                                                        (SELECT
                                                            [AccountListFolder].[folder_id]
                                                            ,[AccountViewTree].[name]
                                                            ,[AccountListFolder].[is_custom_folder]
                                                            ,[AccountViewTree].[parent_folder_id]
                                                            ,[AccountViewTree].[position]
                                                            ,0 AS lvl
                                                            FROM AccountListFolder
                                                            JOIN AccountViewTree ON  [AccountViewTree].[folder_id] = [AccountListFolder].[folder_id]
                                                            WHERE [AccountListFolder].[folder_id] = @folderId
                                                            UNION ALL
                                                            SELECT
                                                            alf.folder_id
                                                            ,avt.name
                                                            ,alf.is_custom_folder
                                                            ,avt.parent_folder_id
                                                            ,avt.position
                                                            ,folders.lvl + 1 AS lvl
                                                            FROM AccountViewTree AS avt
                                                            JOIN AccountListFolder AS alf  ON  avt.folder_id = alf.folder_id
                                                            JOIN folders
                                                                ON avt.parent_folder_id = folders.folder_id
                                                            )
                                                        SELECT
                                                            *
                                                        FROM folders";
            }
        }
        // SQL query to select folder id
        public override string GetFolderId
        {
            // The getter returns an existence check.
            get
            {
                // Returns the id itself when the folder exists and no row otherwise, so the caller
                // tests for an empty result.
                return @"SELECT [folder_id] FROM AccountListFolder WHERE [folder_id] = @id";
            }
        }

        // SQL query for inserting a folder
        public override string InsertAccountViewFolder
        {
            // The getter returns a two-step insert that returns the new id.
            get
            {
                // The OUTPUT clause captures the new folder_id in a table variable, so the tree
                // row can reference it and the final SELECT can return it. Inside a parent, the
                // new folder goes to MAX+1, or 1 if the parent is empty. At root it takes MAX+1
                // over the root nodes.
                return @"DECLARE @table table (id int)
                                                        INSERT INTO [AccountListFolder]
                                                        ([is_custom_folder]) 
                                                        OUTPUT  INSERTED.folder_id into @table
                                                        VALUES(@isCustom)
                                                        INSERT INTO [AccountViewTree] ([folder_id], [parent_folder_id], [name], [position])
                                                        VALUES 
                                                        ((SELECT id from @table),
                                                        @parentFolder,
                                                        @folderName,
                                                        CASE
                                                            WHEN @parentFolder IS NULL THEN (SELECT MAX (position)+1 FROM AccountViewTree WHERE [parent_folder_id] IS NULL)
                                                            ELSE COALESCE((SELECT MAX(position)+1 FROM AccountViewTree WHERE [parent_folder_id] = @parentFolder),1)
                                                        END);
                                                        SELECT id from @table";
            }
        }

        // SQL query to get view by folder id
        public override string SelectViewByFolderIdQuery
        {
            // The getter returns the views directly under one folder.
            get
            {
                // Only direct children are returned, not views in subfolders. Because = never
                // matches NULL, passing a NULL @id returns no root views.
                return @"SELECT
                                                            d.view_id AS view_id,
                                                            v.name AS view_name,
                                                            d.view_type AS view_type,
                                                            d.constraints_json AS constraints_json,
                                                            v.parent_folder_id AS parent_folder_id,
                                                            v.position AS position
                                                            FROM [AccountListView] as d
                                                            Join [AccountViewTree] as v On d.view_id = v.view_id
                                                            WHERE v.parent_folder_id = @id";
            }
        }

        // SQL query for updating folder name
        public override string UpdateAccountViewFolderName
        {
            // The getter returns a guarded rename.
            get
            {
                // The rename happens only when the folder is custom. An unknown folder makes the
                // subquery NULL, so the test fails and nothing changes.
                return @"IF((SELECT is_custom_folder FROM AccountListFolder WHERE folder_id = @folderId) = 1)
                                                                BEGIN
                                                                    UPDATE [AccountViewTree]
                                                                    SET [name] = @folderName
                                                                    WHERE folder_id = @folderId;
                                                                END";
            }
        }

        // SQL query for inserting a view
        public override string InsertAccountView
        {
            // The getter returns a guarded insert that yields the new view id.
            get
            {
                // Like InsertAccountViewFolder, this captures the new view_id through OUTPUT and
                // appends the view at the end of its folder. All of it, including the final
                // SELECT, sits inside the guard. A non-custom folder therefore inserts nothing and
                // returns no result set, which the caller sees as no id.
                return @"DECLARE @id INT;
                                                    DECLARE @table table (id int);

                                                    IF (@folderId IS NULL OR 
                                                        (SELECT [is_custom_folder] 
                                                        FROM [AccountListFolder] EditView
                                                        WHERE [folder_id] = @folderId) = 1) 
                                                    BEGIN
                                                        INSERT INTO [AccountListView]([view_type], [constraints_json]) 
                                                        OUTPUT INSERTED.view_id into @table
                                                        VALUES(@view_type, @constraintsJson)

                                                    INSERT INTO [AccountViewTree] ([view_id], [parent_folder_id], [name], [position])
                                                    VALUES (
                                                            (SELECT id from @table),
                                                            @folderId, 
                                                            @viewName,
                                                                CASE 
                                                                WHEN @folderId IS NULL THEN (SELECT MAX (position)+1 FROM AccountViewTree WHERE [parent_folder_id] IS NULL)
                                                                ELSE COALESCE((SELECT MAX(position)+1 FROM AccountViewTree WHERE [parent_folder_id] = @folderId),1)
                                                            END)
                                                    SELECT id from @table;
                                                END";
            }
        }

        // SQL query to check all accounts with specific ids are in database
        public override string CheckAccountExistance
        {
            // This returns only the head of a statement.
            get
            {
                // The text ends inside an open IN list, so the caller must append the ids and a
                // closing parenthesis. The count equals the number of distinct requested ids only
                // when every one of them exists for some device.
                return @"SELECT COUNT(DISTINCT [account_id]) FROM [AccountCounters] WHERE [account_id] IN ( ";
            }
        }

        // SQL query to get parent folder id by list view id
        public override string GetParentFolderIdByViewId
        {
            // The getter returns the parent of one view.
            get
            {
                // A view at the root returns a row holding NULL, while an unknown view returns no
                // row.
                return @"SELECT parent_folder_id FROM AccountViewTree WHERE view_id = @id";
            }
        }

        // SQL query for update parent folder indexes
        public override string UpdateParentFolder
        {
            // The getter returns a cursor-based renumbering script.
            get
            {
                // Walks the children of @folderId in position order and rewrites their positions
                // as 1, 2, 3 and so on, which closes any gaps. For example, positions 2, 5 and 9
                // become 1, 2 and 3. Since = never matches NULL, a NULL @folderId renumbers
                // nothing. The cursor is closed and deallocated so the name can be declared again.
                return @"DECLARE @id INT;
                                                    DECLARE @i INT = 1;
                                                    DECLARE nodes CURSOR FOR SELECT [node_id]
                                                                        FROM [AccountViewTree]
                                                                        WITH (UPDLOCK)
                                                                        WHERE [parent_folder_id] = @folderId
                                                                        ORDER BY [position] ASC;
                                                    OPEN nodes;
                                                    FETCH NEXT FROM nodes INTO @id;
                                                    WHILE @@FETCH_STATUS = 0
                                                    BEGIN
                                                    UPDATE [AccountViewTree] SET [position] = @i WHERE [node_id] = @id;
                                                    SET @i = @i+1;
                                                    FETCH NEXT FROM nodes INTO @id;
                                                    END
                                                    CLOSE nodes;
                                                    DEALLOCATE nodes;";
            }
        }

        // SQL query to get parent folder id by folder id
        public override string GetParentFolderId
        {
            // The getter returns the parent of one folder.
            get
            {
                // Root folders return NULL; unknown folders return no row.
                return @"SELECT parent_folder_id FROM AccountViewTree WHERE folder_id = @folderId";
            }
        }

        // SQL query to delete folder
        public override string DeleteFolder
        {
            // The getter returns a recursive subtree delete.
            get
            {
                // The CTE gathers @folderId and all folders below it. The DELETE then removes the
                // tree rows of those folders and the tree rows of views whose parent lies in the
                // set. Only AccountViewTree is changed, and the siblings left behind are not
                // renumbered here.
                return @$"WITH Results AS (SELECT
                                                [AccountViewTree].[folder_id]
                                                FROM AccountViewTree 
                                                WHERE [AccountViewTree].[folder_id] = @folderId
                                                UNION ALL
                                                SELECT
                                                avt.folder_id
                                                FROM AccountViewTree AS avt
                                                JOIN Results
                                                    ON avt.parent_folder_id = Results.folder_id
                                            )

                                            DELETE FROM [AccountViewTree]
                                            WHERE [folder_id] IN (SELECT [folder_id] FROM Results) 
                                                OR [view_id] IN (SELECT [view_id] FROM [AccountViewTree] WHERE parent_folder_id IN (SELECT [folder_id] FROM Results))";
            }
        }

        // SQL Query to edit list view from database
        public override string EditAccountFixedView
        {
            // The getter returns a guarded edit without a move.
            get
            {
                // Same guarded update as the end of EditAccountDynamicView, but the view stays
                // where it is. Views in non-custom folders are left unchanged.
                return @" IF (@parentFolderId IS NULL OR 
                                                        (SELECT [is_custom_folder]
                                                        FROM [AccountListFolder]
                                                        WHERE [folder_id] = @parentFolderId) = 1)
                                                        BEGIN 
                                                        UPDATE [AccountListView]
                                                        SET [view_type] = @view_type, [constraints_json] = @constraintsJson
                                                        WHERE view_id = @viewId;
                                                                        
                                                        UPDATE [AccountViewTree] SET [name] =  @viewName WHERE view_id = @viewId;
                                                        END";
            }
        }

        // SQL query to delete accounts from ListView
        public override string DeleteViewAccounts
        {
            // The getter returns a conditional DELETE.
            get
            {
                // Uses the same guard as DeleteAccountViewColumns, based on the tree row's
                // folder_id. When the guard fails, the view's account links stay in place.
                return @$"IF (EXISTS (SELECT [AccountViewTree].[view_id]
                                                FROM [AccountViewTree] INNER JOIN [AccountListFolder] ON [AccountListFolder].[folder_id] = [AccountViewTree].[folder_id]
                                                WHERE [AccountListFolder].[is_custom_folder] = 1 AND AccountViewTree.view_id = @id)
                                                OR EXISTS(SELECT [view_id]
                                                FROM [AccountViewTree]
                                                WHERE [folder_id] IS NULL AND view_id = @id)) DELETE FROM [AccountViewAccounts] WHERE view_id = @id";
            }
        }

        // SQL query to select accounts by specific view
        public override string SelectAccountsByViewId
        {
            // The getter returns the account ids linked to one view.
            get
            {
                // No ORDER BY is given, so the row order is not defined.
                return @"SELECT [account_id] 
                                            FROM [AccountViewAccounts]
                                            WHERE [view_id]=@id";
            }
        }

        /// <summary>
        /// SQL query to move a folder to a 1-based rank among the children of a target parent,
        /// shifting siblings in both the old and the new parent.
        /// </summary>
        public override string UpdateFolder
        {
            // Steps: read the old parent and position. For a move within the same parent, send the
            // folder to the end and close its gap. Then turn the rank @positionId into an actual
            // position value, shift target siblings at or above it up by one, place the folder,
            // and, if the parent changed, close the gap in the old parent.
            get
            {
                // Example in one folder with A1 B2 C3 D4, moving B to rank 4. B goes to 5, and the
                // rows above 2 shift down, giving C2 D3 B4. Rank 4 is position 4. The shift at 4
                // or above moves B to 5, and then B is set to 4, giving A1 C2 D3 B4. A rank past
                // the end finds no row, so @tempPosition stays NULL and the position becomes
                // MAX+1, or 1 in an empty folder.
                return @"DECLARE @current_parent_folder INT;
                                                    DECLARE @current_position INT;
                                                    DECLARE @nodeId INT;
                                                    DECLARE @tempPosition INT;

                                                    SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [AccountViewTree] UPDLOCK
                                                            WHERE  folder_id = @folderId

                                                    --change new folder
                                                    IF(@current_parent_folder = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL))
                                                    BEGIN
 
                                                        UPDATE [AccountViewTree]
                                                        SET [position] = (SELECT MAX([position])+1 FROM [AccountViewTree] WHERE ([parent_folder_id] = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL)))
                                                        WHERE [folder_id] = @folderId
 
                                                        SELECT 1
                                                        FROM [AccountViewTree] WITH (UPDLOCK)
                                                        WHERE [position] > @current_position AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))

                                                        UPDATE [AccountViewTree]
                                                        SET [position] = [position] - 1
                                                        WHERE [position] > @current_position AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))
                                         
                                                    END
                                                    
                                                    --calculate new position
                                                    SELECT
                                                       @tempPosition = position
                                                    FROM (
                                                       SELECT 
                                                          ROW_NUMBER() OVER (ORDER BY position) AS RowNumber,
                                                          position
                                                       FROM AccountViewTree
                                                       WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL))
                                                    ) AS v
                                                    WHERE RowNumber = @positionId;

                                                    IF(@tempPosition IS NULL)
                                                        BEGIN
                                                            SELECT @positionId = COALESCE(MAX([position])+1, 1)
                                                            FROM [AccountViewTree]
                                                            WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL));
                                                        END
                                                    ELSE
                                                        BEGIN
                                                            SET @positionId = @tempPosition;
                                                        END

                                                    IF(@parentFolderId IS NULL)
                                                    BEGIN
                                                    SELECT 1 
                                                    FROM [AccountViewTree] WITH (UPDLOCK)
                                                    WHERE[parent_folder_id] IS NULL AND [position] >= @positionId 

                                                    UPDATE [AccountViewTree] 
                                                        SET [position] = [position] + 1 
                                                        WHERE [parent_folder_id] IS NULL AND [position] >= @positionId
                                                    END
                                                    ELSE
                                                    BEGIN
                                                    SELECT 1 
                                                    FROM [AccountViewTree] WITH (UPDLOCK)
                                                    WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId

                                                        UPDATE [AccountViewTree] 
                                                        SET [position] = [position] + 1 
                                                    WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId
                                                    END

                                                    --set new parent folder and new position
                                                    UPDATE [AccountViewTree]
                                                    SET [parent_folder_id] = @parentFolderId, 
                                                    [position] = @positionId 
                                                    WHERE [folder_id] = @folderId  

                                                    --update old folder
                                                    IF(@current_parent_folder != @parentFolderId
                                                        OR (@current_parent_folder IS NULL AND @parentFolderId IS NOT NULL) 
                                                        OR (@current_parent_folder IS NOT NULL AND @parentFolderId IS NULL))
                                                    BEGIN
                                                        SELECT 1 
                                                    FROM [AccountViewTree] WITH (UPDLOCK)
                                                    WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                    UPDATE [AccountViewTree] 
                                                    SET [position] = [position] - 1
                                                    WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position
                                                    END";
            }
        }

        /// <summary>
        /// SQL query to move a list view to a 1-based rank inside a target folder; it follows the
        /// same steps as UpdateFolder, keyed by view_id.
        /// </summary>
        public override string MoveView
        {
            // The getter returns a script that runs as one batch, with @viewId, @parentFolderId
            // and @positionId bound by the caller.
            get
            {
                // Example across folders: the view is at position 2 of folder P, which has 3
                // children, and moves to rank 5 of folder Q, which has 2. No fifth row exists, so
                // the position becomes MAX+1 = 3, and no sibling of Q shifts. The view gets parent
                // Q at position 3. The last block then moves P's child at 3 down to 2.
                return @"DECLARE @current_parent_folder INT;
                                                DECLARE @current_position INT;
                                                DECLARE @nodeId INT;
                                                DECLARE @tempPosition INT;

                                                SELECT 
                                                                    @current_parent_folder = [parent_folder_id] , 
                                                                    @current_position=[position] 
                                                                    FROM [AccountViewTree] UPDLOCK
                                                                    WHERE  view_id = @viewId

                                                    --change new folder
                                                    IF(@current_parent_folder = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL))
                                                    BEGIN
 
                                                        UPDATE [AccountViewTree]
                                                        SET [position] = (SELECT MAX([position])+1 FROM [AccountViewTree] WHERE ([parent_folder_id] = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL)))
                                                        WHERE [view_id] = @viewId

                                                        SELECT 1 
                                                        FROM [AccountViewTree] WITH (UPDLOCK)
                                                        WHERE [position] > @current_position AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))

                                                        UPDATE [AccountViewTree] 
                                                        SET [position] = [position] - 1
                                                        WHERE [position] > @current_position AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))
                                         
                                                    END
                                                    --calculate new position
                                                    SELECT
                                                       @tempPosition = position
                                                    FROM (
                                                       SELECT
                                                          ROW_NUMBER() OVER (ORDER BY position) AS RowNumber,
                                                          position
                                                       FROM AccountViewTree
                                                       WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL)) 
                                                    ) AS v
                                                    WHERE RowNumber = @positionId;

                                                    IF(@tempPosition IS NULL)
                                                        BEGIN
                                                            SELECT @positionId = COALESCE(MAX([position])+1, 1)
                                                            FROM [AccountViewTree]  
                                                            WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL)) ;
                                                        END
                                                    ELSE
                                                        BEGIN
                                                            SET @positionId = @tempPosition;
                                                        END

                                                    IF(@parentFolderId IS NULL)
                                                    BEGIN
                                                    SELECT 1 
                                                    FROM [AccountViewTree] WITH (UPDLOCK)
                                                    WHERE[parent_folder_id] IS NULL AND [position] >= @positionId 

                                                    UPDATE [AccountViewTree] 
                                                        SET [position] = [position] + 1 
                                                        WHERE [parent_folder_id] IS NULL AND [position] >= @positionId
                                                    END
                                                    ELSE
                                                    BEGIN
                                                    SELECT 1 
                                                    FROM [AccountViewTree] WITH (UPDLOCK)
                                                    WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId

                                                        UPDATE [AccountViewTree] 
                                                        SET [position] = [position] + 1 
                                                    WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId
                                                    END

                                                    --set new parent folder and new position
                                                    UPDATE [AccountViewTree]
                                                    SET [parent_folder_id] = @parentFolderId, 
                                                    [position] = @positionId 
                                                    WHERE [view_id] = @viewId 

                                                    --update old folder
                                                    IF(@current_parent_folder != @parentFolderId
                                                        OR (@current_parent_folder IS NULL AND @parentFolderId IS NOT NULL) 
                                                        OR (@current_parent_folder IS NOT NULL AND @parentFolderId IS NULL))
                                                    BEGIN
                                                        SELECT 1 
                                                    FROM [AccountViewTree] WITH (UPDLOCK)
                                                    WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                    UPDATE [AccountViewTree] 
                                                    SET [position] = [position] - 1
                                                    WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position
                                                    END
                                                    ";
            }
        }

        /// <summary>
        /// SQL query to select the device id, account id and account name of every counters row.
        /// </summary>
        public override string GetAllAccountsSourceInfo
        {
            // The getter returns an unfiltered SELECT.
            get
            {
                // No filter is applied, so each device and account pair gives one row, and an
                // account on two devices appears twice.
                return @"SELECT [AccountCounters].device_id, [AccountCounters].account_id, [AccountCounters].account_name
                                                            FROM [AccountCounters]";
            }
        }

        // SQL query to select account id, name and device id from database by specific account ids
        public override string GetAccountSourceInfo
        {
            // The getter returns a SELECT filtered by an account id list.
            get
            {
                // Matches accounts on any device, so one id can return several rows, one per
                // device.
                return @"SELECT [AccountCounters].device_id, [AccountCounters].account_id, [AccountCounters].account_name 
                                                        FROM [AccountCounters]
                                                        WHERE [AccountCounters].account_id IN (@accountIds)";
            }
        }

        // SQL query to select account name by id
        public override string GetAccountNameById
        {
            // The getter returns a name lookup.
            get
            {
                // Not limited to a device. If an account is stored for several devices, several
                // rows come back in no defined order, and a reader that takes the first may get
                // any one of them.
                return @"SELECT [account_name] FROM [AccountCounters] WHERE [account_id] = @accountId";
            }
        }
        // SQL query to select warning level from Configuration
        public override string GetWarningLevel
        {
            // The getter returns the configuration row.
            get
            {
                // SELECT * returns the whole key/value row. A missing key gives an empty result,
                // which the caller must handle.
                return @"SELECT * FROM [Configuration] WHERE [key] = 'warningLevel'";
            }
        }

        // SQL query to update warning level to Configuration
        public override string UpdateWarningLevel
        {
            // The getter returns an update of the stored value.
            get
            {
                // Only an existing 'warningLevel' row is changed. If the key is absent, zero rows
                // are affected and nothing is inserted.
                return @"UPDATE [Configuration] 
                                                      SET [value] = @warningLevel
                                                      WHERE [key] = 'warningLevel'";
            }
        }

        /// <summary>
        /// Gets SQL query to select account from database that will be shown in view page
        /// </summary>
        /// <param name="viewId"> List view id </param>
        /// <param name="queryColumns"> Columns list, that can be not part of view (are used for constraints) </param>
        /// <param name="pageNumber"> Page number that will be shown </param>
        /// <param name="accountsPerPage"> Number of accounts returned per page based on sort and constrain </param>
        /// <param name="constraint"> CteringAccounts.Shared.Abstraction.IAccountsViewConstraint constraint </param>
        /// <param name="sortColumn"> Column on that accounts are sorted </param>
        /// <param name="sortOrder"> Order by obtained from sort column </param>
        /// <returns> SQL query </returns>
        public override string CreateQueryToGetAccountsForFixViewPage(int? viewId, string queryColumns, int pageNumber, int accountsPerPage, string constraint, string sortColumn, string sortOrder)
        {
            // Forwards all seven arguments, including a possibly null viewId, to
            // BuildViewAccountsPagedQuery and returns its text unchanged.
            return AccountQueries.AccountQueries2.BuildViewAccountsPagedQuery(viewId, queryColumns, pageNumber, accountsPerPage, constraint, sortColumn, sortOrder);
        }

        /// <summary>
        /// This SQL query inserts account to Account view 
        /// </summary>
        /// <param name="accountsCount"> Accounts count </param>
        /// <returns> SQL query </returns>
        public override string InsertAccountViewAccounts(int accountsCount)
        {
            // The count is passed to BuildInsertViewAccountsValues, which produces text sized to
            // that many accounts, so the caller must bind values for the same number.
            return AccountQueries.AccountQueries2.BuildInsertViewAccountsValues(accountsCount);
        }

        /// <summary>
        /// This SQL query inserts column to Account view
        /// </summary>
        /// <param name="columnsCount"> Columns count </param>
        /// <returns> SQL query </returns>
        public override string InsertAccountViewColumns(int columnsCount)
        {
            // Same pattern as InsertAccountViewAccounts, for view columns, through
            // BuildInsertViewColumnsValues.
            return AccountQueries.AccountQueries2.BuildInsertViewColumnsValues(columnsCount);
        }

        /// <summary>
        /// Get accounts that are managed
        /// </summary>
        /// <param name="accountIds">IDs of all the accounts in the list</param>
        /// <returns>SQL query which is return accounts managed by the ccs</returns>
        public override string GetManagedDevicesAccounts(List<string> accountIds)
        {
            // The id list is passed straight to BuildDeviceIdsByAccountsQuery; the returned query
            // text is built from it.
            return AccountQueries.AccountQueries2.BuildDeviceIdsByAccountsQuery(accountIds);
        }

        /// <summary>
        /// Builds the query that returns account ids matching a constraint, with 'Other' last and
        /// the rest in numeric order.
        /// </summary>
        public override string GetAccountIdsForView(string constraintQuery)
        {
            // constraintQuery is inserted as raw text right after FROM, so it must be a complete
            // WHERE clause or empty. The first CASE pushes 'Other' to the end. The second sorts
            // the rest as numbers, so "9" comes before "10". Any other id that cannot be cast to
            // Numeric(10, 0) makes the query fail.
            return @$"SELECT ""AccountCounters"".""account_id"" FROM ""AccountCounters"" {constraintQuery}
                        ORDER BY 
                        CASE WHEN ""AccountCounters"".""account_id"" = 'Other' THEN 1 ELSE 0 END,
                        CASE
                            WHEN ""AccountCounters"".""account_id"" = 'Other' THEN NULL
                            ELSE CAST(""AccountCounters"".""account_id"" AS Numeric(10, 0))
                        END";
        }
    }
}
