/*
 * Supplies the SQL Server text for the same view and folder operations as the Firebird provider,
 * written as plain T-SQL batches with bracketed identifiers and @parameters used directly. New
 * identity values are captured with OUTPUT INSERTED into a table variable and returned by a final
 * SELECT, so callers read the new id as a one-row result set. The statements that delete a view,
 * its columns or its devices all repeat one EXISTS guard before any DELETE runs. Folder renames
 * run only for custom folders. DeleteFolder is written here, while EditView, UpdateFolder,
 * MoveView and several others come from Queries.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.DeviceListView.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        #region Constructors

        #endregion

        #region Properties And Indexers

        /// <summary>
        /// The text stops inside an open IN list, so the appended text must provide the device ids
        /// and the closing parenthesis. The count is how many of those ids are present in Device.
        /// </summary>
        public override string CheckDeviceExistance
        {
            get
            {
                return @"SELECT COUNT(*) FROM [Device] WHERE [device_id] IN ( ";
            }
        }

        public override string DeleteView => @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [folder_id] IS NULL AND view_id = @id)) 
                                        BEGIN
                                            DELETE FROM [DeviceListView] WHERE view_id = @id;
                                            DELETE FROM [ViewDevices] WHERE view_id = @id;
                                        END";

        public override string DeleteViewColumns
        {
            get
            {
                // Uses the same EXISTS guard as DeleteView and DeleteViewDevices, so the column
                // rows of view @id are removed only when that guard passes. Otherwise the batch
                // does nothing.
                return @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [folder_id] IS NULL AND view_id = @id)) DELETE FROM [ViewColumns] WHERE view_id = @id";
            }
        }

        public override string DeleteViewDevices
        {
            get
            {
                // Uses the same EXISTS guard as DeleteView, so the ViewDevices rows of view @id
                // are deleted only when that guard passes.
                return @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [folder_id] IS NULL AND view_id = @id)) DELETE FROM [ViewDevices] WHERE view_id = @id";
            }
        }

        public override string EditView
        {
            get { return Queries.EditView; }
        }

        public override string EditDynamicView
        {
            get { return Queries.EditDynamicView; }
        }

        public override string GetFolderId
        {
            // Echoes back folder_id when a folder with that id exists. An empty result means it
            // does not.
            get { return "select folder_id from DeviceListFolder where folder_id = @id"; }
        }

        public override string GetViewFolderWithViews
        {
            get
            {
                // SQL Server's WITH becomes recursive on its own when it refers to itself, so this
                // yields the same rows as the Firebird version. The walk starts at @folderId with
                // lvl 0 and adds child folder nodes one level deeper on each pass. The join to
                // DeviceListFolder leaves view nodes out.
                return @"WITH folders
                                                    AS
                                                    (SELECT
                                                        [DeviceListFolder].[folder_id]
                                                       ,[ViewTree].[name]
                                                       ,[DeviceListFolder].[is_custom_folder]
                                                       ,[ViewTree].[parent_folder_id]  
				                                       ,[ViewTree].[position] 
                                                       ,0 AS lvl
                                                      FROM DeviceListFolder 
				                                      JOIN ViewTree ON  [ViewTree].[folder_id] = [DeviceListFolder].[folder_id]
                                                      WHERE [DeviceListFolder].[folder_id] = @folderId               
				                                      UNION ALL                 
				                                      SELECT
                                                        dlf.folder_id
                                                       ,vt.name
                                                       ,dlf.is_custom_folder
                                                       ,vt.parent_folder_id
				                                       ,vt.position
                                                       ,folders.lvl + 1 AS lvl
                                                       FROM ViewTree AS vt
				                                       JOIN DeviceListFolder AS dlf  ON  vt.folder_id = dlf.folder_id     
                                                       JOIN folders
                                                          ON vt.parent_folder_id = folders.folder_id     
	                                                    )
                                                    SELECT
                                                     * 				 
                                                    FROM folders";
            }
        }

        public override string InsertView => @"DECLARE @id INT;
						   DECLARE @table table (id int);  

						   IF (@folderId IS NULL OR 
                                             (SELECT [is_custom_folder] 
                                               FROM [DeviceListFolder] EditView
                                                WHERE [folder_id] = @folderId) = 1) 
                                            BEGIN
                                                INSERT INTO [DeviceListView]([view_type], [constraints_json]) 
                                                OUTPUT INSERTED.view_id into @table
                                                VALUES(@view_type, @constraintsJson)

							INSERT INTO [ViewTree] ([view_id], [parent_folder_id], [name], [position])
						    VALUES (
                                                    (SELECT id from @table), 
                                                    @folderId, 
                                                    @viewName,
                                                     CASE 
                                                        WHEN @folderId IS NULL THEN (SELECT MAX (position)+1 FROM ViewTree WHERE [parent_folder_id] IS NULL)
									    ELSE COALESCE((SELECT MAX(position)+1 FROM ViewTree WHERE [parent_folder_id] = @folderId),1)
								END)
                                            SELECT id from @table;                                         
                                        END";

        public override string InsertViewFolder
        {
            get
            {
                // Inserts the folder without checking the parent, and captures the new folder_id
                // in @table through OUTPUT so the tree node can reference it. The final SELECT
                // returns that id. Under a parent folder, the position is one past the largest
                // sibling position, or 1 when the parent has no children.
                return @"
									DECLARE @table table (id int)                                                   

								    INSERT INTO [DeviceListFolder]
                                                                ([is_custom_folder]) 
                                                                OUTPUT  INSERTED.folder_id into @table
                                                                VALUES(@isCustom)

								    INSERT INTO [ViewTree] ([folder_id], [parent_folder_id], [name], [position])
									VALUES 
                                                    ((SELECT id from @table),
                                                    @parentFolder, 
                                                    @folderName,
                                                    CASE 
                                                        WHEN @parentFolder IS NULL THEN (SELECT MAX (position)+1 FROM ViewTree WHERE [parent_folder_id] IS NULL)
									    ELSE COALESCE((SELECT MAX(position)+1 FROM ViewTree WHERE [parent_folder_id] = @parentFolder),1)
								END);                                                     
                                                    SELECT id from @table
                                                    ";
            }
        }

        public override string IsViewExists
        {
            get { return @"SELECT COUNT(*) FROM [DeviceListView] where view_id = @id"; }
        }

        public override string SelectAllDeviceIds
        {
            get { return @"SELECT [device_id] FROM [Device]"; }
        }

        public override string SelectColumnsByViewId
        {
            get { return @"SELECT [column_id] FROM [ViewColumns] WHERE [view_id]=@id ORDER BY [column_order]"; }
        }

        public override string SelectDevicesByViewId
        {
            // The inner join keeps only device ids that still exist in Device.
            get { return @"
SELECT v.[device_id] 
FROM [ViewDevices] v
    INNER JOIN [Device] d ON d.device_id=v.device_id
WHERE v.[view_id]=@id"; }
        }

        public override string SelectViewByFolderIdQuery
        {
            get
            {
                // Returns only the views whose direct parent is @id. Nested and root views are not
                // included.
                return @"SELECT 
                                                         d.view_id AS view_id, 
                                                        v.name AS view_name, 
                                                        d.view_type AS view_type, 
                                                        d.constraints_json AS constraints_json,
                                                        v.parent_folder_id AS parent_folder_id, 
                                                        v.position AS position
                                                        FROM [DeviceListView] as d
                                                        Join [ViewTree] as v On d.view_id = v.view_id
                                                        WHERE v.parent_folder_id = @id";
            }
        }

        public override string SelectRootViews
        {
            get
            {
                // Reads only ViewTree, so it returns every root view node whether or not a
                // DeviceListView row exists for it. This differs from the Firebird text, which
                // joins that table.
                return @"SELECT 
                                                [ViewTree].[view_id] AS view_id,
                                                [ViewTree].[name] AS view_name,
                                                [ViewTree].[parent_folder_id] AS parent_folder_id,
                                                [ViewTree].[position] AS position
                                                FROM [ViewTree]
                                                WHERE [ViewTree].[parent_folder_id] IS NULL AND [view_id] IS NOT NULL";
            }
        }

        public override string SelectViewByViewIdQuery
        {
            get
            {
                return @"SELECT 
                                                        d.view_id AS view_id, 
                                                        v.name AS view_name, 
                                                        d.view_type AS view_type, 
                                                        d.constraints_json AS constraints_json,
                                                        v.parent_folder_id AS parent_folder_id, 
                                                        v.position AS position
                                                        FROM [DeviceListView] as d
                                                        Join [ViewTree] as v On d.view_id = v.view_id 
                                                        WHERE d.view_id = @id";
            }
        }

        public override string SelectViewFolderIdQuery
        {
            get { return @"SELECT [parent_folder_id] FROM [ViewTree] WHERE [view_id]=@id"; }
        }

        public override string UpdateViewFolderName
        {
            get
            {
                // The UPDATE runs only when the folder's is_custom_folder is 1. A non-custom or
                // missing folder makes the comparison fail, and the batch succeeds without
                // changing anything.
                return @" 
                                                        IF((SELECT is_custom_folder FROM DeviceListFolder WHERE folder_id = @folderId) = 1 )
                                                        BEGIN
                                                            UPDATE [ViewTree] 
                                                            SET [name] = @folderName 
                                                            WHERE folder_id = @folderId;
                                                        END                                                   
                                                    ";
            }
        }

        public override string UpdateFolder { get { return Queries.UpdateFolder; } }

        public override string SelectFolders
        {
            get
            {
                return @"Select 
                                            d.folder_id, 
                                            v.name AS folder_name,
                                            d.is_custom_folder, 
                                            v.parent_folder_id, 
                                            v.position 
                                            From [DeviceListFolder] as d 
                                            Join [ViewTree] as v On d.folder_id = v.folder_id";
            }
        }

        public override string UpdateParentFolder
        {
            get
            {
                // Renumbers the direct children of @folderId to 1, 2, 3 and so on in their current
                // position order; for example, positions 3, 4 and 8 become 1, 2 and 3. UPDLOCK
                // takes update locks on the rows the cursor reads. The fetch before the loop and
                // the fetch at the end of each pass keep @@FETCH_STATUS current. DEALLOCATE frees
                // the cursor name so the batch can declare it again on a later call.
                return @" DECLARE @id INT;
										DECLARE @i INT = 1;  
										DECLARE nodes CURSOR FOR SELECT [node_id]
																        FROM [ViewTree] 
                                                                        WITH (UPDLOCK)
																	    WHERE [parent_folder_id] = @folderId
																	    ORDER BY [position] ASC;
										
									     OPEN nodes;
									     FETCH NEXT FROM nodes INTO @id;
									     WHILE @@FETCH_STATUS = 0
										  BEGIN															    												    
										    UPDATE [ViewTree] SET [position] = @i WHERE [node_id] = @id;
										    SET @i = @i+1;
										    FETCH NEXT FROM nodes INTO @id;
									    END
									     CLOSE nodes;
									     DEALLOCATE nodes;";
            }
        }

        public override string GetParentFoldeId
        {
            // Finds a folder's parent from the folder's own node. A NULL result means the folder
            // is at the root.
            get { return "SELECT parent_folder_id FROM ViewTree WHERE folder_id = @folderId"; }
        }

        public override string GetParentFoldeIdByViewId
        {
            get { return "SELECT parent_folder_id FROM ViewTree WHERE view_id = @id"; }
        }

        public override string SelectAllFolders
        {
            get
            {
                // Lists every tree node, with view_type filled only for view nodes through the
                // left join. Sorting by parent and then position keeps siblings together in
                // display order, and SQL Server sorts the NULL-parent root group first.
                return @"SELECT  
                                                v.name AS name, 
                                                v.folder_id AS folder_id,
                                                v.position AS position,
											    v.view_id AS view_id,
											    v.parent_folder_id AS parent_folder_id,
                                                d.view_type AS view_type
                                                FROM [ViewTree] AS v 
                                                LEFT JOIN [DeviceListView] as d On v.view_id = d.view_id
                                                ORDER BY v.parent_folder_id, v.position";
            }
        }

        public override string SelectViewByFolderIdWithViewTypeFilter
        {
            get { return Queries.SelectViewByFolderIdWithViewTypeFilter; }
        }

        public override string DeleteFolder
        {
            get
            {
                // The recursive CTE gathers @folderId and every folder below it; for example, F
                // holding G, which holds view V, yields F and G. The DELETE then removes those
                // folder nodes and every view node whose parent is in the set, so F, G and V all
                // go. Only ViewTree rows are deleted by this statement.
                return @"       WITH Results AS (SELECT
                                                      [ViewTree].[folder_id]
                                                      FROM ViewTree 
                                                      WHERE [ViewTree].[folder_id] = @folderId              
				                                      UNION ALL                 
				                                      SELECT
                                                        vt.folder_id
                                                       FROM ViewTree AS vt    
                                                       JOIN Results
                                                          ON vt.parent_folder_id = Results.folder_id  
	                                                    )

								   DELETE FROM [ViewTree]
                                                   WHERE [folder_id] IN (SELECT [folder_id] FROM Results) 
								      OR [view_id] IN (SELECT [view_id] FROM [ViewTree] WHERE parent_folder_id IN (SELECT [folder_id] FROM Results))";
            }
        }

        public override string MoveView { get { return Queries.MoveView; } }

        public override string UpdateParentFolderId { get { return Queries.UpdateParentFolderId; } }

        public override string CountOfCopiesView
        {
            get
            {
                // Counts the view nodes under the same parent whose name matches the LIKE pattern
                // @endName. The parenthesized NULL test lets a NULL @parentFolderId match root
                // views, and folder nodes are not counted.
                return " SELECT Count(*) AS count FROM ViewTree WHERE (parent_folder_id = @parentFolderId OR (parent_folder_id IS NULL AND @parentFolderId IS NULL)) AND view_id IS NOT NULL AND [name] LIKE @endName";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns, unchanged, whatever Queries.AddViewColumns produces for the given column count.
        /// </summary>
        public override string InsertViewColumns(int columnsCount)
        {
            return Queries.AddViewColumns(columnsCount);
        }

        /// <summary>
        /// Returns, unchanged, the text Queries.AddViewDevices builds for the given device count.
        /// </summary>
        public override string InsertViewDevices(int devicesCount)
        {
            return Queries.AddViewDevices(devicesCount);
        }

        #endregion

        #region Queries

        public override string CheckViewName
        {
            get
            {
                return Queries.CheckViewName;
            }
        }

        public override string CheckFolderName
        {
            get
            {
                return Queries.CheckFolderName;
            }
        }
        #endregion
    }
}
