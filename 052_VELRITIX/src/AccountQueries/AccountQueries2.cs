/*
 * Holds the SQL Server statements that the account-management layer runs against device, account
 * counter, restriction, media and view-tree tables, plus static builders for statements whose
 * shape depends on runtime lists or paging. Most members are fixed texts with @-named parameters
 * such as @deviceId, @folderId or @viewId, which callers bind. Several are fragments that callers
 * must complete: the INSERT column lists stop before VALUES, ViewDeletableCondition ends in an
 * open IF, and CountDistinctAccountsIn ends in an open "IN (". The view and folder statements keep
 * a position sequence per parent in AccountViewTree, shifting siblings up or down under UPDLOCK
 * when a node is inserted, moved or removed. The builders either expand a count into numbered
 * parameter placeholders or splice column lists, paging numbers and sort order into the SQL text.
 */
using System;
using System.Collections.Generic;
using Quartz.Util;

namespace AccountQueries
{
    /// <summary>
    /// sql for account management
    /// </summary>
    internal class AccountQueries2
    {
        /// <summary>
        /// insert media
        /// </summary>
        internal const string InsertAccountMedia = @"INSERT INTO AccountMedia
                                                            ([device_id]
                                                            ,[media_id]
                                                            ,[paper_size]
                                                            ,[media_type]) ";

        /// <summary>
        /// insert media list
        /// </summary>
        internal const string InsertAccountMediaList = @"INSERT INTO AccountMediaList
                                                            ([device_id]
                                                            ,[media_type]
                                                            ,[media_name]) ";

        /// <summary>
        /// insert counter
        /// </summary>
        internal const string InsertAccountCounters = @"INSERT INTO AccountCounters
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

        /// <summary>
        /// insert restrictions
        /// </summary>
        internal const string InsertAccountRestrictions = @"INSERT INTO AccountRestrictions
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

        /// <summary>
        /// insert account_device
        /// </summary>
        internal const string InsertAccountDevice = @"INSERT INTO AccountDevice ([device_id],[manage]) ";

        /// <summary>
        /// update device
        /// </summary>
        internal const string UpdateAccountDevice = @"UPDATE [AccountDevice] 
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

        /// <summary>
        /// update counter
        /// </summary>
        internal const string UpdateAccountCounters = @"UPDATE [AccountCounters] 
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

        /// <summary>
        /// update restrictions
        /// </summary>
        internal const string UpdateAccountRestrictions = @"UPDATE [AccountRestrictions] 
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

        /// <summary>
        /// update or insert device
        /// </summary>
        internal const string UpsertAccountDevice = @"UPDATE [AccountDevice] 
              SET [manage] = @manage
              WHERE [device_id] = @deviceId;

              IF @@ROWCOUNT = 0
                INSERT INTO [AccountDevice]
                    ([device_id], [manage])
                VALUES
                    (@deviceId, @manage);";

        /// <summary>
        /// select account_info
        /// </summary>
        internal const string SelectDeviceWithNetworkInfo = @"SELECT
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

        /// <summary>
        /// select account info
        /// </summary>
        internal const string SelectManagedDevices = @"SELECT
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

        /// <summary>
        /// isMonitoring
        /// </summary>
        internal const string SelectDeviceManageFlag = "SELECT [manage] FROM [AccountDevice] WHERE [device_id] = @deviceId";

        /// <summary>
        /// select media
        /// </summary>
        internal const string SelectAccountMedia = "SELECT * FROM [AccountMedia] WHERE [device_id] = @deviceId";

        /// <summary>
        /// select media list
        /// </summary>
        internal const string SelectAccountMediaList = "SELECT * FROM [AccountMediaList] WHERE [device_id] = @deviceId";

        /// <summary>
        /// select accounts
        /// </summary>
        internal const string SelectAccountCounters = "SELECT * FROM [AccountCounters] WHERE [device_id] = @deviceId";

        /// <summary>
        /// select others
        /// </summary>
        internal const string SelectAccountNamesExcludingOther = @"SELECT [account_id], [account_name], [account_subname]
              FROM [AccountCounters]
              WHERE [account_id] != 'Other' and [device_id] != @deviceId
              ORDER BY [account_id], [account_name]";

        /// <summary>
        /// select counter
        /// </summary>
        internal const string SelectCountersWithRestrictions = @"SELECT * FROM [AccountCounters] AS ac
            LEFT JOIN ( SELECT * FROM [AccountRestrictions] AS ar WHERE ar.device_id = @deviceId ) AS ar2
                ON ac.account_id = ar2.account_id
            WHERE ac.device_id = @deviceId";

        /// <summary>
        /// select view
        /// </summary>
        internal const string SelectViewDetailsById = @"SELECT 
                                                        d.view_id AS view_id, 
                                                        v.name AS view_name, 
                                                        d.view_type AS view_type, 
                                                        d.constraints_json AS constraints_json,
                                                        v.parent_folder_id AS parent_folder_id, 
                                                        v.position AS position
                                                        FROM [AccountListView] as d
                                                        Join [AccountViewTree] as v On d.view_id = v.view_id 
                                                        WHERE d.view_id = @id";

        /// <summary>
        /// select view columns
        /// </summary>
        internal const string SelectViewColumnIds = "SELECT [column_id] FROM [AccountViewColumns] WHERE [view_id]=@id ORDER BY [column_order]";

        /// <summary>
        /// select tree structure
        /// </summary>
        internal const string SelectViewTreeNodes = @"SELECT 
                                                        av.name AS name,
                                                        av.folder_id AS folder_id,
                                                        av.position AS position,
                                                        av.view_id AS view_id,
                                                        av.parent_folder_id AS parent_folder_id,
                                                        a.view_type AS view_type
                                                        FROM [AccountViewTree] AS av
                                                        LEFT JOIN [AccountListView] as a On av.view_id = a.view_id
                                                        ORDER BY av.parent_folder_id, av.position";

        /// <summary>
        /// update custom folder name
        /// </summary>
        internal const string RenameCustomFolder = @"IF((SELECT is_custom_folder FROM AccountListFolder WHERE folder_id = @folderId) = 1)
                                                                BEGIN
                                                                    UPDATE [AccountViewTree]
                                                                    SET [name] = @folderName
                                                                    WHERE folder_id = @folderId;
                                                                END";

        /// <summary>
        /// delete folder CTE
        /// </summary>
        internal const string DeleteFolderTree = @"WITH Results AS (SELECT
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

        /// <summary>
        ///  order after move the folder
        /// </summary>
        internal const string ReorderFolderPositions = @"DECLARE @id INT;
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
                                                    CLOSE nodes;";

        /// <summary>
        /// select parent folder of a folder
        /// </summary>
        internal const string SelectFolderParent = "SELECT parent_folder_id FROM AccountViewTree WHERE folder_id = @folderId";

        /// <summary>
        /// select parent folder of a view
        /// </summary>
        internal const string SelectViewParentFolder = "SELECT parent_folder_id FROM AccountViewTree WHERE view_id = @id";

        /// <summary>
        /// select folder and all its sub folders
        /// </summary>
        internal const string SelectFolderHierarchy = @"WITH folders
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

        /// <summary>
        /// select folder by id
        /// </summary>
        internal const string SelectFolderById = "SELECT [folder_id] FROM AccountListFolder WHERE [folder_id] = @id";

        /// <summary>
        /// insert view
        /// </summary>
        internal const string InsertViewNode = @"DECLARE @id INT;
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

        /// <summary>
        /// count distinct accounts of a list
        /// </summary>
        internal const string CountDistinctAccountsIn = "SELECT COUNT(DISTINCT [account_id]) FROM [AccountCounters] WHERE [account_id] IN ( ";

        /// <summary>
        /// condition: view is in a custom folder or in no folder
        /// </summary>
        internal const string ViewDeletableCondition = @"IF (EXISTS (SELECT [AccountViewTree].[view_id]
                                                FROM [AccountViewTree] INNER JOIN [AccountListFolder] ON [AccountListFolder].[folder_id] = [AccountViewTree].[folder_id]
                                                WHERE [AccountListFolder].[is_custom_folder] = 1 AND AccountViewTree.view_id = @id)
                                                OR EXISTS(SELECT [view_id]
                                                FROM [AccountViewTree]
                                                WHERE [folder_id] IS NULL AND view_id = @id)) ";

        /// <summary>
        /// insert accounts of a view
        /// </summary>
        internal const string InsertViewAccounts = @"INSERT INTO [AccountViewAccounts]([view_id], [account_id])VALUES";

        /// <summary>
        /// insert view columns
        /// </summary>
        internal const string InsertViewColumns = @"INSERT INTO [AccountViewColumns]([view_id], [column_id], [column_order])VALUES";

        /// <summary>
        /// insert view folder
        /// </summary>
        internal const string InsertFolder = @"DECLARE @table table (id int)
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

        /// <summary>
        /// select views in a folder
        /// </summary>
        internal const string SelectChildViews = @"SELECT
                                                            d.view_id AS view_id,
                                                            v.name AS view_name,
                                                            d.view_type AS view_type,
                                                            d.constraints_json AS constraints_json,
                                                            v.parent_folder_id AS parent_folder_id,
                                                            v.position AS position
                                                            FROM [AccountListView] as d
                                                            Join [AccountViewTree] as v On d.view_id = v.view_id
                                                            WHERE v.parent_folder_id = @id";

        /// <summary>
        /// select account ids of a view
        /// </summary>
        internal const string SelectViewAccountIds = @"SELECT [account_id] 
                                            FROM [AccountViewAccounts]
                                            WHERE [view_id]=@id";

        /// <summary>
        ///  select copy counter of a device
        /// </summary>
        internal const string SelectCopyCounter = "SELECT [copy_counter] FROM [AccountDevice] WHERE [device_id] = @deviceId";

        /// <summary>
        /// get device_id for batch based processing
        /// </summary>
        internal const string SelectDevicesPaged = @"SELECT ad.device_id FROM [AccountDevice] AS ad
              LEFT JOIN [DeviceActivityHistory] AS dah
              ON ad.device_id = dah.device_id
              WHERE ad.manage = 1
              ORDER BY ""activity_rating"" DESC, ""device_id""
              OFFSET @offset ROWS
              FETCH NEXT @batch_size ROWS ONLY";

        /// <summary>
        ///  delete media
        /// </summary>
        internal const string DeleteAccountMedia = "DELETE  FROM [AccountMedia] WHERE [device_id] = @deviceId";

        /// <summary>
        ///  delete medialist
        /// </summary>
        internal const string DeleteAccountMediaList = "DELETE  FROM [AccountMediaList] WHERE [device_id] = @deviceId";

        /// <summary>
        ///  delete counter
        /// </summary>
        internal const string DeleteAccountCounters = @"DELETE  FROM [AccountCounters]
            WHERE [device_id] = @deviceId AND [account_id] IN (@accountIds)";

        /// <summary>
        ///  delete restriction
        /// </summary>
        internal const string DeleteAccountRestrictions = @"DELETE  FROM [AccountRestrictions]
            WHERE [device_id] = @deviceId AND [account_id] IN (@accountIds)";

        /// <summary>
        ///  delete info
        /// </summary>
        internal const string DeleteAccountDevice = "DELETE  FROM [AccountDevice] WHERE [device_id] = @deviceId";

        /// <summary>
        /// delete deleteViewAccounts
        /// </summary>
        internal const string DeleteViewAccounts = @"IF (EXISTS (SELECT [AccountViewTree].[view_id]
                                                FROM [AccountViewTree] INNER JOIN [AccountListFolder] ON [AccountListFolder].[folder_id] = [AccountViewTree].[folder_id]
                                                WHERE [AccountListFolder].[is_custom_folder] = 1 AND AccountViewTree.view_id = @id)
                                                OR EXISTS(SELECT [view_id]
                                                FROM [AccountViewTree]
                                                WHERE [folder_id] IS NULL AND view_id = @id)) DELETE FROM [AccountViewAccounts] WHERE view_id = @id";

        /// <summary>
        /// delete view columns
        /// </summary>
        internal const string DeleteViewColumns = @"IF (EXISTS (SELECT [AccountViewTree].[view_id]
                                                FROM [AccountViewTree] INNER JOIN [AccountListFolder] ON [AccountListFolder].[folder_id] = [AccountViewTree].[folder_id]
                                                WHERE [AccountListFolder].[is_custom_folder] = 1 AND AccountViewTree.view_id = @id)
                                                OR EXISTS(SELECT [view_id]
                                                FROM [AccountViewTree]
                                                WHERE [folder_id] IS NULL AND view_id = @id)) DELETE FROM [AccountViewColumns] WHERE view_id = @id";

        /// <summary>
        /// delete view 
        /// </summary>
        internal const string DeleteView = @"IF (EXISTS (SELECT [AccountViewTree].[view_id]
                                                FROM [AccountViewTree] INNER JOIN [AccountListFolder] ON [AccountListFolder].[folder_id] = [AccountViewTree].[parent_folder_id]
                                                WHERE [AccountListFolder].[is_custom_folder] = 1 AND AccountViewTree.view_id = @id)
                                                OR EXISTS(SELECT [view_id]
                                                FROM [AccountViewTree]
                                                WHERE [parent_folder_id] IS NULL AND view_id = @id)) BEGIN
                                               DELETE FROM [AccountViewTree] WHERE view_id = @id;
                                               DELETE FROM [AccountListView] WHERE view_id = @id;
                                               DELETE FROM [AccountViewAccounts] WHERE view_id = @id;
                                           END";

        /// <summary>
        /// move custom view to its parent folder and update it
        /// </summary>
        internal const string UpdateViewLocation = @"DECLARE @current_parent_folder INT;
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

        /// <summary>
        /// update custom view
        /// </summary>
        internal const string UpdateViewDetails = @" IF (@parentFolderId IS NULL OR 
                                                        (SELECT [is_custom_folder]
                                                        FROM [AccountListFolder]
                                                        WHERE [folder_id] = @parentFolderId) = 1)
                                                        BEGIN 
                                                        UPDATE [AccountListView]
                                                        SET [view_type] = @view_type, [constraints_json] = @constraintsJson
                                                        WHERE view_id = @viewId;
                                                                        
                                                        UPDATE [AccountViewTree] SET [name] =  @viewName WHERE view_id = @viewId;
                                                        END";

        /// <summary>
        /// query count for uninitialized default account
        /// </summary>
        internal const string CountDistinctAccounts = "SELECT COUNT(DISTINCT([account_id])) AS [count] FROM [AccountCounters]";

        /// <summary>
        /// query for accounts with the selected columns
        /// </summary>
        internal const string AccountCountersPageTemplate = @"SELECT *
            FROM (
                SELECT @col-specified 
                FROM [AccountCounters]
                GROUP BY account_id
                ORDER BY @sort-column @sort-direction
                OFFSET @offset-by-page-number ROWS
                FETCH NEXT @items-per-page ROWS ONLY
            ) AS AccountCounters
            @searchConstraint";

        /// <summary>
        /// query to check if the folder or custom_folder exist
        /// </summary>
        internal const string SelectFolderNameExists = @"SELECT TOP 1 1
                                                    FROM [AccountViewTree]
                                                    WHERE [type] = 1
                                                    AND ([parent_folder_id] = @parentFolderId OR ([parent_folder_id] IS NULL AND @parentFolderId IS NULL))
                                                    AND [name] = @name";

        /// <summary>
        /// query to check for duplicate view name
        /// </summary>
        internal const string SelectViewNameExists = @"SELECT TOP 1 1  
                                                    FROM [AccountViewTree] 
                                                    WHERE [type] = 2 
                                                    AND ([parent_folder_id] = @parentFolderId OR ([parent_folder_id] IS NULL AND @parentFolderId IS NULL)) 
                                                    AND [name] = @name ";

        /// <summary>
        /// select device ids for accounts
        /// </summary>
        internal const string SelectDeviceIdsByAccounts = "SELECT DISTINCT [device_id] FROM [AccountCounters] WHERE [account_id] IN (@conditions)";

        /// <summary>
        /// moving the folder
        /// </summary>
        internal const string MoveFolder = @"DECLARE @current_parent_folder INT;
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

        /// <summary>
        /// moving view 
        /// </summary>
        internal const string MoveView = @"DECLARE @current_parent_folder INT;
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

        /// <summary>
        /// make room in the target folder for the new position
        /// </summary>
        internal const string ShiftPositionsForInsert = @"IF(@parentFolderId IS NULL)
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
                                                    END";

        /// <summary>
        /// close the gap in the old folder
        /// </summary>
        internal const string CloseGapAfterMove = @"SELECT 1 
                                                    FROM [AccountViewTree] WITH (UPDLOCK)
                                                    WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                    UPDATE [AccountViewTree] 
                                                    SET [position] = [position] - 1
                                                    WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position";

        /// <summary>
        /// select current parent folder and position of a folder
        /// </summary>
        internal const string SelectFolderPosition = @"SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [AccountViewTree] UPDLOCK
                                                            WHERE  folder_id = @folderId";

        /// <summary>
        /// select current parent folder and position of a view
        /// </summary>
        internal const string SelectViewPosition = @"SELECT 
                                                                    @current_parent_folder = [parent_folder_id] , 
                                                                    @current_position=[position] 
                                                                    FROM [AccountViewTree] UPDLOCK
                                                                    WHERE  view_id = @viewId";

        /// <summary>
        /// query for select accountListView with haft datas
        /// </summary>
        internal const string SelectAccountCounterNames = @"SELECT [AccountCounters].device_id, [AccountCounters].account_id, [AccountCounters].account_name
                                                            FROM [AccountCounters]";

        /// <summary>
        /// account for account ids
        /// </summary>
        internal const string SelectAccountNamesByIds = @"SELECT [AccountCounters].device_id, [AccountCounters].account_id, [AccountCounters].account_name 
                                                        FROM [AccountCounters]
                                                        WHERE [AccountCounters].account_id IN (@accountIds)";

        /// <summary>
        /// select accont_name
        /// </summary>
        internal const string SelectAccountName = @"SELECT [account_name] FROM [AccountCounters] WHERE [account_id] = @accountId";

        /// <summary>
        /// query to select account warning level
        /// </summary>
        internal const string SelectWarningLevelConfig = "SELECT * FROM [Configuration] WHERE [key] = 'warningLevel'";

        /// <summary>
        /// query to update account warning level
        /// </summary>
        internal const string UpdateWarningLevel = @"UPDATE [Configuration] 
                                                      SET [value] = @warningLevel
                                                      WHERE [key] = 'warningLevel'";

        /// <summary>
        /// generate sql to insert viewid and account ids
        /// </summary>
        /// <param name="sizeOfIds">count ids</param>
        /// <returns></returns>
        internal static string BuildInsertViewAccountsValues(int sizeOfIds)
        {
            // The builder starts from InsertViewAccounts, which ends with "VALUES" and no trailing
            // space. The row tuples are appended directly after it, and T-SQL accepts this because
            // "(" already separates the keyword from the first tuple.
            var querySb = new System.Text.StringBuilder(InsertViewAccounts);
            // Adds one tuple per id with numbered placeholders. The caller must bind @viewId0
            // through @viewId{n-1} and @value0 through @value{n-1}. For example, sizeOfIds = 2
            // yields "...VALUES(@viewId0, @value0),(@viewId1, @value1)". Every row has its own
            // view parameter, so the caller binds the view id once per row even when all rows
            // share one view.
            for (int i = 0; i < sizeOfIds; i++)
            {
                // Every tuple ends with a comma, so the loop needs no first-or-last check. The
                // single extra comma after the final tuple is cut off once the loop finishes.
                querySb.Append(
                    $@"(@viewId{i}, @value{i}),");
            }
            // Reducing Length by one drops the last character, which is the trailing comma when at
            // least one tuple was added. The method therefore needs sizeOfIds of 1 or more. At
            // zero or below the loop adds nothing, and this cut removes the last letter of the
            // base text instead.
            querySb.Length -= 1;
            // The result is one multi-row INSERT. SQL Server limits a single VALUES row
            // constructor to 1000 rows and a command to 2100 parameters. With two parameters per
            // row, the 1000-row limit is reached first (1000 rows use 2000 parameters).
            return querySb.ToString();
        }

        /// <summary>
        /// generate sql to insert viewid and selected column ids
        /// </summary>
        /// <param name="sizeOfIds">count ids</param>
        /// <returns></returns>
        internal static string BuildInsertViewColumnsValues(int sizeOfIds)
        {
            // Uses the same pattern as BuildInsertViewAccountsValues, but starts from
            // InsertViewColumns and writes three placeholders per row: the view, the column id and
            // the column_order value. SelectViewColumnIds later sorts by that order value.
            var querySb = new System.Text.StringBuilder(InsertViewColumns);
            // For example, sizeOfIds = 3 gives "(@viewId0, @value0, @order0),(@viewId1, @value1,
            // @order1),(@viewId2, @value2, @order2)". The caller must bind all nine names, with
            // @order{i} carrying the display position of column i.
            for (int i = 0; i < sizeOfIds; i++)
            {
                // Each tuple ends with a comma so that tuples can simply be concatenated. Only the
                // comma after the last tuple needs removing.
                querySb.Append(
                    $@"(@viewId{i}, @value{i}, @order{i}),");
            }
            // Drops the final comma. As in the accounts builder, this assumes sizeOfIds is at
            // least 1. Otherwise the last character of the VALUES base text is removed.
            querySb.Length -= 1;
            // With three parameters per row, the 2100-parameter command limit is reached at 700
            // rows, before the 1000-row VALUES limit. Column lists longer than that would have to
            // be split by the caller.
            return querySb.ToString();
        }

        /// <summary>
        /// page query for accounts with the selected columns
        /// </summary>
        /// <param name="columns">columns</param>
        /// <param name="searchConstraint">searchConstraint</param>
        /// <param name="currentPage">currentPage</param>
        /// <param name="itemsPerPage">itemsPerPage</param>
        /// <param name="sortColumnKey">sortColumnKey</param>
        /// <param name="sortDirection">sortDirection</param>
        /// <returns>sql</returns>
        internal static string BuildAccountCountersPageQuery(List<string> columns, string searchConstraint, int currentPage, int itemsPerPage, string sortColumnKey, string sortDirection)
        {
            // A null or empty column list returns an empty string rather than a SELECT with
            // nothing between SELECT and FROM. Callers must check for the empty result before
            // executing.
            if (columns == null || columns.Count == 0)
            {
                return string.Empty;
            }

            // Starts from a copy of AccountCountersPageTemplate. Its @-prefixed tokens such as
            // @col-specified, @sort-column and @items-per-page are not bound parameters. They are
            // text markers that the Replace calls below fill in, and none may be left in place
            // when the SQL runs.
            var querySb = new System.Text.StringBuilder(AccountCountersPageTemplate);
            // Collects the inner SELECT list. Each entry is followed by a comma, and the last one
            // is trimmed when the list is substituted into the template.
            var sqlForCol = new System.Text.StringBuilder();

            // The inner query groups by account_id, so every selected column other than the key
            // must be aggregated. Each name is therefore turned into an expression that yields one
            // value per account across all of that account's device rows.
            columns.ForEach(x =>
           {
               // account_id is the GROUP BY key, and it is the only column allowed into the list
               // bare and unaggregated.
               if (x == "account_id")
               {
                   // Added unquoted and without an alias, so the outer SELECT * exposes it under
                   // its own name.
                   sqlForCol.Append("account_id,");
               }
               else if (x == "account_status")
               {
                   // The status shown is derived from the highest account_status_int over the
                   // account's device rows, not from the stored account_status text. MAX 0–1 maps
                   // to 1, MAX 2–3 maps to 2, and anything else maps to 4. For example, rows with
                   // 1 and 3 give MAX 3 and status 2. If every row is NULL, MAX is NULL, both
                   // BETWEEN tests are unknown, and the ELSE branch gives 4.
                   sqlForCol.Append(
                           "CASE WHEN MAX(account_status_int) BETWEEN 0 AND 1 THEN 1 WHEN MAX(account_status_int) BETWEEN 2 AND 3 THEN 2 ELSE 4 END AS account_status,");
               }
               else
               {
                   // Every other name becomes a double-quoted identifier, with embedded double
                   // quotes doubled by EscapeIdentifier, so ab"c becomes "ab""c". Double quotes
                   // act as identifier delimiters only while the session has QUOTED_IDENTIFIER ON.
                   // A null entry in columns would throw inside EscapeIdentifier.
                   string column = "\"" + EscapeIdentifier(x) + "\"";
                   // Sums only positive values, so negative and NULL entries count as zero. For
                   // example, device rows with print_total 120, -1 and NULL give 120. The alias
                   // reuses the quoted column name, so the outer SELECT * and the sort key can
                   // refer to the same name as the source column.
                   sqlForCol.Append(
                       $"SUM(CASE WHEN {column} > 0 THEN {column} ELSE 0 END) AS {column},");
               }
           });

            // TrimEnd(',') removes the comma after the last entry, and the result replaces the
            // @col-specified marker as plain text.
            querySb.Replace("@col-specified", sqlForCol.ToString().TrimEnd(','));
            sqlForCol.Clear();
            sqlForCol = null;

            // Pages are 1-based. Page 1 skips 0 rows, and page 3 with 25 items per page skips 50.
            // A currentPage of 0 or less produces a negative OFFSET, which SQL Server rejects.
            int skip = itemsPerPage * (currentPage - 1);
            // The offset goes into the text as a literal number rather than a parameter, so each
            // page produces a different statement text.
            querySb.Replace("@offset-by-page-number", skip.ToString());
            // FETCH NEXT is also a literal. SQL Server requires it to be greater than zero, so
            // itemsPerPage must be at least 1.
            querySb.Replace("@items-per-page", itemsPerPage.ToString());

            // A non-blank sort key is double-quoted after escaping. The ORDER BY sits inside the
            // grouped subquery next to OFFSET/FETCH, so the sort decides which accounts land on
            // the page, and the key must resolve there, for example to one of the aliases built
            // above.
            if (!string.IsNullOrWhiteSpace(sortColumnKey))
            {
                querySb.Replace("@sort-column", "\"" + EscapeIdentifier(sortColumnKey) + "\"");
            }
            else
            {
                // With no sort key, the default is account_id, the unique group key. This gives a
                // stable order, so consecutive pages neither overlap nor skip accounts.
                querySb.Replace("@sort-column", "account_id");
            }
            // Only the exact uppercase text "ASC" gives ascending. Lowercase "asc", null, blank or
            // any other value gives DESC. This differs from the SortDirection helper used by the
            // other builders, which trims, ignores case and defaults to ASC.
            if (sortDirection == "ASC")
            {
                querySb.Replace("@sort-direction", "ASC");
            }
            else
            {
                querySb.Replace("@sort-direction", "DESC");
            }

            // searchConstraint is placed verbatim after the AccountCounters alias of the derived
            // table, in the outer query. It must therefore be a complete clause, such as one
            // starting with WHERE, written against the aliased column names. A null value simply
            // removes the marker, as StringBuilder.Replace does with a null replacement.
            querySb.Replace("@searchConstraint", searchConstraint);

            // Returns the finished text. Every marker has been replaced by this point, and the
            // result contains no bound parameters of its own.
            return querySb.ToString();
        }

        /// <summary>
        /// get sql for accounts
        /// </summary>
        /// <param name="columns">columns</param>
        /// <param name="whereConstraint">whereConstraint</param>
        /// <param name="valueSortColumn">valueSortColumn</param>
        /// <param name="valueSortOrder">valueSortOrder</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <returns>sql for accounts</returns>
        internal static string BuildAccountCountersQuery(string columns, string whereConstraint, string valueSortColumn, string valueSortOrder, int pageSize, int pageIndex)
        {
            // Unlike BuildAccountCountersPageQuery, this builder receives the column list as one
            // prebuilt SQL string and inserts it as is. The caller must therefore aggregate every
            // non-key column to satisfy the GROUP BY on AccountCounters.account_id.
            string orderSQL = "";
            // Paging is 1-based. For example, pageIndex 2 with pageSize 50 gives OFFSET 50 and
            // rows 51–100. pageIndex must be at least 1 and pageSize at least 1 for OFFSET/FETCH
            // to be accepted.
            int startIndex = pageSize * (pageIndex - 1);


            // IsNullOrWhiteSpace here is the string extension from the imported Quartz.Util
            // namespace. A blank constraint becomes an empty string, leaving the WHERE slot empty.
            // Otherwise every occurrence of the text account_status is replaced with
            // account_status_int, so that status filters compare the numeric column. The
            // replacement is a plain case-sensitive substring swap over the whole text, literals
            // included.
            whereConstraint = !whereConstraint.IsNullOrWhiteSpace() ? whereConstraint.Replace("account_status", "account_status_int") : string.Empty;

            // With no sort column, accounts are ordered by account_id ascending, which is unique
            // after grouping and so gives a stable page order.
            if (valueSortColumn.IsNullOrWhiteSpace())
            {
                // The default sort is qualified with AccountCounters because the join brings
                // account_id in from both tables. An unqualified name could be ambiguous there.
                orderSQL = "ORDER BY AccountCounters.\"account_id\" ASC";
            }
            else
            {
                // A custom sort column is escaped and double-quoted but not table-qualified, and
                // SortDirection reduces the order to ASC or DESC. For example, "print_total" with
                // " desc " gives ORDER BY "print_total" DESC.
                orderSQL = "ORDER BY \"" + EscapeIdentifier(valueSortColumn) + "\" " + SortDirection(valueSortOrder);
            }

            // The LEFT JOIN keeps accounts that have no restriction row, whose restriction columns
            // come back NULL. Rows are matched on both account_id and device_id, so each device's
            // counters pair only with that device's limits. The whereConstraint filters device
            // rows before GROUP BY collapses them per account. The derived table is aliased
            // AccountCounters again, so callers read the same name.
            string queryTemplate = $@"
                SELECT * FROM (
                    SELECT {columns}
                    FROM ""AccountCounters""
                    LEFT JOIN ""AccountRestrictions""
                    ON ""AccountCounters"".""account_id"" = ""AccountRestrictions"".""account_id""
                    AND ""AccountCounters"".""device_id"" = ""AccountRestrictions"".""device_id""
                    {whereConstraint}
                    GROUP BY ""AccountCounters"".""account_id"" 
                    {orderSQL}
                    OFFSET {startIndex} ROWS
                    FETCH NEXT {pageSize} ROWS ONLY
                ) AS AccountCounters";

            // Returns the text with paging numbers and sort order written in as literals. The
            // caller binds only the parameters, if any, that the supplied columns or
            // whereConstraint contain.
            return queryTemplate;
        }

        /// <summary>
        /// build query for view
        /// </summary>
        /// <param name="viewId">viewId</param>
        /// <param name="columns">columns</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="whereConstraint">whereConstraint</param>
        /// <param name="valueSortColumn">valueSortColumn</param>
        /// <param name="valueSortOrder">valueSortOrder</param>
        /// <returns>sql</returns>
        internal static string BuildViewAccountsPagedQuery(int? viewId, string columns,
            int pageIndex, int pageSize, string whereConstraint, string valueSortColumn, string valueSortOrder)
        {
            // The columns text follows "a"."account_id" after only a space, so a non-empty list
            // must begin with its own comma. The appended comma then separates the list from the
            // ROW_NUMBER expression. With no columns, a lone comma does that job.
            string columnList = !columns.IsNullOrWhiteSpace() ? columns + "," : ",";
            // Row numbers are 1-based and the range is inclusive. For example, page 3 with
            // pageSize 20 gives firstRow = 2*20+1 = 41.
            int firstRow = (pageIndex - 1) * pageSize + 1;
            // lastRow is pageIndex*pageSize, so page 3 of 20 ends at row 60. Together with
            // firstRow this selects exactly pageSize row numbers.
            int lastRow = (pageIndex - 1) * pageSize + pageSize;
            string orderSQL = "";

            // With no sort column, the page is ordered by account_id through the outer alias "a",
            // which names the derived table rather than AccountCounters.
            if (valueSortColumn.IsNullOrWhiteSpace())
            {
                orderSQL = "ORDER BY a.\"account_id\" ASC";
            }
            else
            {
                // A custom column is escaped, double-quoted and paired with the normalized
                // direction from SortDirection. It must name a column exposed by the derived
                // table.
                orderSQL = "ORDER BY \"" + EscapeIdentifier(valueSortColumn) + "\" " + SortDirection(valueSortOrder);
            }

            // The CTE keeps the chosen view's membership rows, and every account is left-joined to
            // it and grouped by account and view_id. Members get a non-NULL view_id, and
            // non-members get NULL. SQL Server sorts NULL lowest, so ROW_NUMBER ordered by view_id
            // DESC numbers members first. viewId is written in as text, so it needs a value. The
            // BETWEEN test selects the page by row number. whereConstraint follows it directly, so
            // it must start with a connective such as AND. orderSQL then orders only the rows that
            // remain.
            return string.Concat(
                @"WITH ""temp_list"" AS ( ",
                @"     SELECT * ",
                @"     FROM ""AccountViewAccounts"" ",
                $@"     WHERE ""view_id""={viewId}) ",
                @"SELECT * FROM ( ",
                @"     SELECT ""a"".""account_id"" " + columnList + " ",
                @"     ROW_NUMBER() OVER(ORDER BY ""va"".""view_id"" DESC) ""rownumber"" ",
                @"     FROM ""AccountCounters"" AS ""a"" ",
                @"     LEFT JOIN temp_list AS ""va"" ON ""a"".""account_id"" = ""va"".""account_id"" ",
                @"     GROUP BY ""a"".""account_id"", ""va"".""view_id"") ""a"" ",
                $@"WHERE ""rownumber"" BETWEEN {firstRow} AND {lastRow} {whereConstraint} {orderSQL}");
        }

        /// <summary>
        /// build sql query with parameter
        /// </summary>
        /// <param name="columns">account ids</param>
        /// <returns>sql</returns>
        internal static string BuildDeviceIdsByAccountsQuery(List<string> columns)
        {
            // An empty or null list returns an empty string, because "IN ()" with nothing inside
            // is not valid SQL. Callers must skip execution when they get the empty result.
            if (columns == null || columns.Count == 0)
            {
                return string.Empty;
            }

            // Starts from SelectDeviceIdsByAccounts. Its @conditions marker is replaced with
            // literal text below rather than bound as a parameter.
            var querySb = new System.Text.StringBuilder(SelectDeviceIdsByAccounts);
            // Collects the comma-separated list of quoted account ids for the IN clause.
            var sqlForCol = new System.Text.StringBuilder();

            // Each id becomes a single-quoted string literal with embedded single quotes doubled.
            // For example, O'Hara becomes 'O''Hara', which SQL Server reads back as O'Hara.
            for (int i = 0; i < columns.Count; i++)
            {
                sqlForCol.Append(
                    $"'{columns[i]?.Replace("'", "''")}'"
                );
                // A comma follows every literal. For the ids A1 and B'2 the builder holds
                // 'A1','B''2', before the final comma is trimmed.
                sqlForCol.Append(",");
            }

            // TrimEnd(',') removes only the final comma, because each literal ends with a quote.
            // The list then replaces @conditions inside "IN (...)".
            querySb.Replace("@conditions", sqlForCol.ToString().TrimEnd(','));

            // Returns a statement with no bound parameters. DISTINCT collapses accounts that share
            // a device into one device_id row.
            return querySb.ToString();

        }

        /// <summary>
        /// Doubles every embedded double quote, the escape rule inside a double-quoted T-SQL
        /// identifier. Callers wrap the result in double quotes themselves, so ab"c ends up as
        /// "ab""c". A null identifier throws NullReferenceException, because Replace is called on
        /// it directly.
        /// </summary>
        private static string EscapeIdentifier(string identifier)
        {
            // Only double quotes are touched. Other characters pass through unchanged and stay
            // within the quoted name.
            return identifier.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Reduces any caller-supplied sort order to exactly ASC or DESC before it is concatenated
        /// into ORDER BY text.
        /// </summary>
        private static string SortDirection(string sortOrder)
        {
            // The value is trimmed and compared ignoring case, so " desc " and "Desc" both give
            // DESC. Null, empty, "descending" or any other value gives ASC. Because only these two
            // fixed literals ever reach the SQL, the sort direction never carries caller text into
            // the statement.
            return string.Equals(sortOrder?.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }
    }
}
