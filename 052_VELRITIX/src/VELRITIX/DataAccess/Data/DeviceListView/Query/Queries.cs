/*
 * Holds the SQL text that the device-list data layer runs against a tree stored in ViewTree, with
 * folder details in DeviceListFolder, view details in DeviceListView, and per-view device and
 * column lists in ViewDevices and ViewColumns. Rows inserted here carry either a folder_id or a
 * view_id, a parent_folder_id where NULL means the root level, and a position that orders siblings
 * under one parent. The insert, move and edit batches append with MAX(position)+1. When a node
 * leaves a parent they shift later siblings down by one, and they shift siblings up by one to open
 * a slot. Several batches change data only when the target parent is NULL or a DeviceListFolder
 * row with is_custom_folder = 1.
 */
using System.Text;

namespace VELRITIX.DataAccess.Data.DeviceListView.Query
{
    /// <summary>
    /// Has no instance members, so every SQL text is reached through the type name. The fields
    /// declared static string rather than const can be reassigned at run time by any caller.
    /// </summary>
    public class Queries
    {
        /// <summary>
        /// Creates the DeviceListFolder row first so the ViewTree row can reuse its generated
        /// folder_id, captured through OUTPUT into a table variable. The new node goes after its
        /// last sibling. An empty root or an empty folder gives position 1. Returns the new
        /// folder_id.
        /// </summary>
        public const string InsertViewFolder = @"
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
                                                        WHEN @parentFolder IS NULL THEN COALESCE((SELECT MAX (position)+1 FROM ViewTree WHERE [parent_folder_id] IS NULL),1)
													    ELSE COALESCE((SELECT MAX(position)+1 FROM ViewTree WHERE [parent_folder_id] = @parentFolder),1)
													END);                                                     
                                                    SELECT id from @table
                                                    ";
        public const string UpdateViewFolderName = @" 
                                                        IF((SELECT is_custom_folder FROM DeviceListFolder WHERE folder_id = @folderId) = 1 )
                                                        BEGIN
                                                            UPDATE [ViewTree] 
                                                            SET [name] = @folderName 
                                                            WHERE folder_id = @folderId;
                                                        END                                                   
                                                    ";
        public const string DeleteFolder = @"       WITH Results AS (SELECT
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

        public const string UpdateParentFolder = @" DECLARE @id INT;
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
												     CLOSE nodes;";

        public const string GetParentFoldeId = @"SELECT parent_folder_id FROM ViewTree WHERE folder_id = @folderId";

        public const string GetParentFoldeIdByViewId = @"SELECT parent_folder_id FROM ViewTree WHERE view_id = @id";

        public const string GetViewFolderWithViews = @"WITH folders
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

        /// <summary>
        /// Works as an existence check: it returns the id back when the DeviceListFolder row exists
        /// and an empty result otherwise.
        /// </summary>
        public const string GetFolderId = "select folder_id from DeviceListFolder where folder_id = @id";

        public const string InsertView = @"DECLARE @id INT;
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
                                                        WHEN @folderId IS NULL THEN COALESCE((SELECT MAX (position)+1 FROM ViewTree WHERE [parent_folder_id] IS NULL),1)
													    ELSE COALESCE((SELECT MAX(position)+1 FROM ViewTree WHERE [parent_folder_id] = @folderId),1)
													END)
                                            SELECT id from @table;                                         
                                        END";
        public const string CountOfCopiesView = @" SELECT Count(*) AS count FROM ViewTree WHERE (parent_folder_id = @parentFolderId OR (parent_folder_id IS NULL AND @parentFolderId IS NULL)) AND view_id IS NOT NULL AND [name] LIKE @endName";

        /// <summary>
        /// An INSERT prefix ending at VALUES with no rows. AddViewDevices appends the rows.
        /// </summary>
        public const string InsertViewDevices = @"INSERT INTO [ViewDevices]([view_id], [device_id])VALUES";
        public static string AddViewDevices(int devicesCount)
        {
            // Starting from the const prefix means the builder only has to append row tuples.
            StringBuilder sb = new StringBuilder(InsertViewDevices);
            // Each tuple ends with a comma, including the last one.
            for (int i = 0; i < devicesCount; i++) { sb.Append($"(@viewId{i}, @value{i}),"); }
            // Trims the comma left after the final tuple, so the text ends with a closing
            // parenthesis.
            sb.Length -= 1;
            return sb.ToString();
        }

        /// <summary>
        /// INSERT prefix with no rows, completed by AddViewColumns.
        /// </summary>
        public const string InsertViewColumns = @"INSERT INTO [ViewColumns]([view_id], [column_id], [column_order])VALUES";
        public static string AddViewColumns(int columnsCount)
        {
            // Begins from the column INSERT prefix.
            StringBuilder sb = new StringBuilder(InsertViewColumns);
            // Appends one comma-terminated tuple per column.
            for (int i = 0; i < columnsCount; i++) { sb.Append($"(@viewId{i}, @value{i}, @order{i}),"); }
            // Removes the comma after the last tuple.
            sb.Length -= 1;
            // Returns the finished INSERT text, ready for the caller to bind every numbered
            // parameter.
            return sb.ToString();
        }
        /// <summary>
        /// Reads the view's current parent and position, then checks whether the parent changes.
        /// The three-way test is needed because != is unknown when either side is NULL. If the
        /// parent changes, the view is appended after the last sibling of the new parent (1 if
        /// empty), and siblings above its old position in the old parent shift down by one. For
        /// example, a view at 2 among 1..4 in folder A, moved to folder B whose last position is 5,
        /// gets 6, and A's 3 and 4 become 2 and 3. The SELECT 1 WITH (UPDLOCK) reads lock those
        /// rows first and return a result set. The move happens regardless of custom status. Type,
        /// constraints and name change only when the new parent is NULL or a custom folder.
        /// </summary>
        public static string EditDynamicView = @"    DECLARE @current_parent_folder INT;      
                                                      DECLARE @current_position INT;                                            
                                                      
                                                      SELECT 
                                                            @current_parent_folder = [parent_folder_id] ,
                                                            @current_position = [position]
                                                      FROM [ViewTree] WITH (UPDLOCK)
                                                      WHERE  view_id = @viewId
                                                    
                                                        IF(@current_parent_folder != @parentFolderId 
                                                            OR (@current_parent_folder IS NULL AND @parentFolderId IS NOT NULL) 
                                                            OR (@current_parent_folder IS NOT NULL AND @parentFolderId IS NULL)
                                                        )
                                                        BEGIN
	                                                        --set new parent folder and new position
                                                            UPDATE [ViewTree]
                                                            SET [parent_folder_id] = @parentFolderId, 
                                                            [position] = COALESCE(
                                                                (SELECT MAX(position)+1 FROM [ViewTree] WITH (UPDLOCK) WHERE ([parent_folder_id] = @parentFolderId OR (@parentFolderId IS NULL AND [parent_folder_id] IS NULL))),1)
	                                                        WHERE [view_id] = @viewId;
	
	                                                        --update old folder 
                                                            SELECT 1 
                                                            FROM [ViewTree] WITH (UPDLOCK)
                                                            WHERE [position] > @current_position 
                                                            AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))  

                                                            UPDATE [ViewTree] 
                                                            SET [position] = [position] - 1
                                                            WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) 
                                                            AND [position] > @current_position;
                                                        END 

                                                        IF (@parentFolderId IS NULL OR 
                                                        (SELECT [is_custom_folder] 
                                                        FROM [DeviceListFolder] 
                                                        WHERE [folder_id] = @parentFolderId) = 1) 
                                                        BEGIN
                                                            UPDATE [DeviceListView] 
                                                            SET [view_type] = @view_type, [constraints_json] = @constraintsJson
                                                            WHERE view_id = @viewId; 

                                                            UPDATE [ViewTree] SET [name] = @viewName WHERE view_id = @viewId;
                                                        END ";

        public static string EditView = @"    IF (@parentFolderId IS NULL OR 
                                                        (SELECT [is_custom_folder] 
                                                        FROM [DeviceListFolder] 
                                                        WHERE [folder_id] = @parentFolderId) = 1) 
                                                       BEGIN
                                                            UPDATE [DeviceListView] 
                                                            SET [view_type] = @view_type, [constraints_json] = @constraintsJson
                                                            WHERE view_id = @viewId; 

                                                            UPDATE [ViewTree] SET [name] = @viewName WHERE view_id = @viewId;
                                                       END  ";

        public static string MoveView = @"        
                                                    DECLARE @current_parent_folder INT;
                                                    DECLARE @current_position INT;
                                                    DECLARE @nodeId INT;
                                                    DECLARE @tempPosition INT;

                                                   SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [ViewTree] UPDLOCK
                                                            WHERE  view_id = @viewId

                                                        --change new folder
                                                        IF(@current_parent_folder = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL))
                                                        BEGIN
 
                                                            UPDATE [ViewTree]
                                                            SET [position] = (SELECT MAX([position])+1 FROM [ViewTree] WHERE ([parent_folder_id] = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL)))
                                                            WHERE [view_id] = @viewId

                                                            SELECT 1 
                                                            FROM [ViewTree] WITH (UPDLOCK)
                                                            WHERE [position] > @current_position AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))  

                                                            UPDATE [ViewTree] 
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
	                                                        FROM ViewTree
	                                                        WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL)) 
                                                            ) AS v
                                                        WHERE RowNumber = @positionId;

                                                        IF(@tempPosition IS NULL)
                                                            BEGIN
                                                                SELECT @positionId = COALESCE(MAX([position])+1, 1)
                                                                FROM [ViewTree]  
                                                                WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL)) ;
                                                            END
                                                        ELSE
                                                            BEGIN
                                                                SET @positionId = @tempPosition;
                                                            END

	                                                    
                                                IF(@parentFolderId IS NULL)
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE[parent_folder_id] IS NULL AND [position] >= @positionId 

                                                UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                    WHERE [parent_folder_id] IS NULL AND [position] >= @positionId
                                                END
                                                ELSE
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId

                                                    UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId
                                                END                                                                                                           
	
	                                                    --set new parent folder and new position
                                                        UPDATE [ViewTree]
                                                        SET [parent_folder_id] = @parentFolderId, 
                                                        [position] = @positionId 
                                                        WHERE [view_id] = @viewId 
	
                                                        --update old folder
                                                        IF(@current_parent_folder != @parentFolderId
                                                            OR (@current_parent_folder IS NULL AND @parentFolderId IS NOT NULL) 
                                                            OR (@current_parent_folder IS NOT NULL AND @parentFolderId IS NULL))
                                                        BEGIN
                                                            
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                UPDATE [ViewTree] 
                                                SET [position] = [position] - 1
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position
                                                        END                                            
                                                       
                                                        ";

        public static string UpdateFolder = @"	  
                                                        DECLARE @current_parent_folder INT;
                                                        DECLARE @current_position INT;
                                                        DECLARE @nodeId INT;
                                                        DECLARE @tempPosition INT;

                                                        SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [ViewTree] UPDLOCK
                                                            WHERE  folder_id = @folderId  

                                                        --change new folder
                                                        IF(@current_parent_folder = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL))
                                                        BEGIN
 
                                                            UPDATE [ViewTree]
                                                            SET [position] = (SELECT MAX([position])+1 FROM [ViewTree] WHERE ([parent_folder_id] = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL)))
                                                            WHERE [folder_id] = @folderId 
 
                                                            SELECT 1 
                                                            FROM [ViewTree] WITH (UPDLOCK)
                                                            WHERE [position] > @current_position AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))  

                                                            UPDATE [ViewTree] 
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
	                                                        FROM ViewTree
	                                                        WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL)) 
                                                        ) AS v
                                                        WHERE RowNumber = @positionId;

                                                        IF(@tempPosition IS NULL)
                                                            BEGIN
                                                                SELECT @positionId = COALESCE(MAX([position])+1, 1)
                                                                FROM [ViewTree]  
                                                                WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL)); 
                                                            END
                                                        ELSE
                                                            BEGIN
                                                               SET @positionId = @tempPosition;
                                                            END

	                                                    
                                                IF(@parentFolderId IS NULL)
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE[parent_folder_id] IS NULL AND [position] >= @positionId 

                                                UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                    WHERE [parent_folder_id] IS NULL AND [position] >= @positionId
                                                END
                                                ELSE
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId

                                                    UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId
                                                END                                                                                                           
	
	                                                    --set new parent folder and new position
                                                        UPDATE [ViewTree]
                                                        SET [parent_folder_id] = @parentFolderId, 
                                                        [position] = @positionId 
                                                        WHERE [folder_id] = @folderId  
	
                                                        --update old folder
                                                        IF(@current_parent_folder != @parentFolderId
                                                            OR (@current_parent_folder IS NULL AND @parentFolderId IS NOT NULL) 
                                                            OR (@current_parent_folder IS NOT NULL AND @parentFolderId IS NULL))
                                                        BEGIN
                                                            
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                UPDATE [ViewTree] 
                                                SET [position] = [position] - 1
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position
                                                        END                                          
                                                        ";

        public static string UpdateParentFolderId = @" DECLARE @current_parent_folder INT;
                                                        DECLARE @current_position INT;                                                        
             
                                                            SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [ViewTree] UPDLOCK
                                                            WHERE  folder_id = @folderId
                                                       	
	                                                        --set new parent folder and new position
                                                            UPDATE [ViewTree]
                                                            SET [parent_folder_id] = @parentFolderId, 
                                                            [position] = COALESCE(
                                                            (SELECT MAX(position)+1 FROM [ViewTree] WHERE ([parent_folder_id] = @parentFolderId OR (@parentFolderId IS NULL AND [parent_folder_id] IS NULL))),1)
                                                            WHERE [folder_id] = @folderId 
	                                       
	                                                            --update old folder
                                                                
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                UPDATE [ViewTree] 
                                                SET [position] = [position] - 1
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position                                                  
                                                            ";

        public const string GetFolderName = @"SELECT [name] FROM [ViewTree] WHERE [folder_id] = @folderId"; 

        /// <summary>
        /// Deletes only views at root or under a custom folder. The first EXISTS joins the view's
        /// parent_folder_id, and the second matches views at root. The ViewTree row and
        /// ViewColumns are not removed here, and
        /// DeviceListView is deleted before ViewDevices, so foreign keys would decide whether this
        /// order succeeds.
        /// </summary>
        public const string DeleteView = @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[parent_folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [parent_folder_id] IS NULL AND view_id = @id)) 
                                        BEGIN
                                            DELETE FROM [DeviceListView] WHERE view_id = @id;
                                            DELETE FROM [ViewDevices] WHERE view_id = @id;
                                        END";
        /// <summary>
        /// Clears a view's devices behind a guard that joins on ViewTree.folder_id, unlike
        /// DeleteView, which joins on parent_folder_id.
        /// </summary>
        public const string DeleteViewDevices = @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [folder_id] IS NULL AND view_id = @id)) DELETE FROM [ViewDevices] WHERE view_id = @id";

        /// <summary>
        /// Uses the same guard as DeleteViewDevices, applied to the view's columns.
        /// </summary>
        public const string DeleteViewColumns = @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [folder_id] IS NULL AND view_id = @id)) DELETE FROM [ViewColumns] WHERE view_id = @id";


        /// <summary>
        /// The inner join returns a row only when both the DeviceListView row and its ViewTree row
        /// exist. Name, parent and position come from ViewTree, and type and constraints come from
        /// DeviceListView.
        /// </summary>
        public const string SelectViewByViewIdQuery = @"SELECT 
                                                        d.view_id AS view_id, 
                                                        v.name AS view_name, 
                                                        d.view_type AS view_type, 
                                                        d.constraints_json AS constraints_json,
                                                        v.parent_folder_id AS parent_folder_id, 
                                                        v.position AS position
                                                        FROM [DeviceListView] as d
                                                        Join [ViewTree] as v On d.view_id = v.view_id 
                                                        WHERE d.view_id = @id";

        public const string SelectViewByFolderIdQuery = @"SELECT 
                                                         d.view_id AS view_id, 
                                                        v.name AS view_name, 
                                                        d.view_type AS view_type, 
                                                        d.constraints_json AS constraints_json,
                                                        v.parent_folder_id AS parent_folder_id, 
                                                        v.position AS position
                                                        FROM [DeviceListView] as d
                                                        Join [ViewTree] as v On d.view_id = v.view_id
                                                        WHERE v.parent_folder_id = @id";

        public static string SelectViewByFolderIdWithViewTypeFilter = @"SELECT 
                                                         d.view_id AS view_id, 
                                                        v.name AS view_name, 
                                                        d.view_type AS view_type, 
                                                        d.constraints_json AS constraints_json,
                                                        v.parent_folder_id AS parent_folder_id, 
                                                        v.position AS position
                                                        FROM [DeviceListView] as d
                                                        Join [ViewTree] as v On d.view_id = v.view_id
                                                        WHERE v.parent_folder_id = @id AND d.view_id NOT IN (@viewIds)";

        /// <summary>
        /// Reads only ViewTree, so it returns names, parents and positions but no view_type or
        /// constraints_json. The view_id IS NOT NULL filter leaves out root folders.
        /// </summary>
        public const string SelectRootViews = @"SELECT 
                                                [ViewTree].[view_id] AS view_id,
                                                [ViewTree].[name] AS view_name,
                                                [ViewTree].[parent_folder_id] AS parent_folder_id,
                                                [ViewTree].[position] AS position
                                                FROM [ViewTree]
                                                WHERE [ViewTree].[parent_folder_id] IS NULL AND [view_id] IS NOT NULL";

        /// <summary>
        /// Same text as GetParentFoldeIdByViewId: NULL for a root view and no row for an unknown
        /// id.
        /// </summary>
        public const string SelectViewFolderIdQuery = @"SELECT [parent_folder_id] FROM [ViewTree] WHERE [view_id]=@id";

        /// <summary>
        /// The inner join to Device drops ViewDevices entries whose device no longer has a Device
        /// row, unlike SelectDeviceIdsForView.
        /// </summary>
        public const string SelectDevicesByViewId = @"
SELECT v.[device_id] 
FROM [ViewDevices] v
    INNER JOIN [Device] d ON d.device_id=v.device_id
WHERE v.[view_id]=@id";

        public const string SelectColumnsByViewId = @"SELECT [column_id] FROM [ViewColumns] WHERE [view_id]=@id ORDER BY [column_order]";

        /// <summary>
        /// Returns every device id with no filter or ordering.
        /// </summary>
        public const string SelectAllDeviceIds = @"SELECT [device_id] FROM [Device]";

        /// <summary>
        /// An unfinished fragment: the caller appends the id list and a closing parenthesis. COUNT
        /// counts Device rows, not list entries, so duplicates in the list count once. For example,
        /// the list (3, 3, 9) with both devices present gives 2. That means a result equal to the
        /// number of distinct ids shows that all of them exist.
        /// </summary>
        public const string CheckDeviceExistance = @"SELECT COUNT(*) FROM [Device] WHERE [device_id] IN ( ";

        public const string FolderIsCustom = @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[parent_folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [parent_folder_id] IS NULL AND view_id = @id)) ";

        /// <summary>
        /// Returns 0 when the view has no DeviceListView row. It ignores ViewTree entirely.
        /// </summary>
        public const string IsViewExists = @"SELECT COUNT(*) FROM [DeviceListView] where view_id = @id";

        public const string UpdateNewFolder = @"
                                                IF(@parentFolderId IS NULL)
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE[parent_folder_id] IS NULL AND [position] >= @positionId 

                                                UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                    WHERE [parent_folder_id] IS NULL AND [position] >= @positionId
                                                END
                                                ELSE
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId

                                                    UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId
                                                END";

        private const string UpdateOldFolderPositions = @"
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                UPDATE [ViewTree] 
                                                SET [position] = [position] - 1
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position";

        private const string SelectCurrentFolderPosition = @"SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [ViewTree] UPDLOCK
                                                            WHERE  folder_id = @folderId";
        private const string SelectCurrentViewPosition = @"SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [ViewTree] UPDLOCK
                                                            WHERE  view_id = @viewId";

        public static string CheckFolderName = @"SELECT TOP 1 1 
                                                    FROM [ViewTree] 
                                                    WHERE [type] = 1 
                                                    AND ([parent_folder_id] = @parentFolderId OR ([parent_folder_id] IS NULL AND @parentFolderId IS NULL)) 
                                                    AND [name] = @name ";

        /// <summary>
        /// The same duplicate-name probe, limited to rows whose type is 2.
        /// </summary>
        public static string CheckViewName = @"SELECT TOP 1 1  
                                                    FROM [ViewTree] 
                                                    WHERE [type] = 2 
                                                    AND ([parent_folder_id] = @parentFolderId OR ([parent_folder_id] IS NULL AND @parentFolderId IS NULL)) 
                                                    AND [name] = @name ";

        /// <summary>
        /// Lists every folder that has both a DeviceListFolder row and a ViewTree row, with no
        /// filter or ordering.
        /// </summary>
        public const string SelectFolders = @"Select 
                                            d.folder_id, 
                                            v.name AS folder_name,
                                            d.is_custom_folder, 
                                            v.parent_folder_id, 
                                            v.position 
                                            From [DeviceListFolder] as d 
                                            Join [ViewTree] as v On d.folder_id = v.folder_id";

        /// <summary>
        /// Returns every ViewTree row, folders and views, ordered by parent and then position, so
        /// each parent's children arrive together in sibling order. In SQL Server's ascending order
        /// NULL parents sort first, so root rows lead. The left join leaves view_type NULL on
        /// folder rows.
        /// </summary>
        public const string SelectAllFolders = @"SELECT  
                                                v.name AS name, 
                                                v.folder_id AS folder_id,
                                                v.position AS position,
											    v.view_id AS view_id,
											    v.parent_folder_id AS parent_folder_id,
                                                d.view_type AS view_type
                                                FROM [ViewTree] AS v 
                                                LEFT JOIN [DeviceListView] as d On v.view_id = d.view_id
                                                ORDER BY v.parent_folder_id, v.position";

        /// <summary>
        /// Returns full view details for views whose view_type is 1 or 4. It uses double-quoted
        /// identifiers, which SQL Server reads as names only while QUOTED_IDENTIFIER is on.
        /// </summary>
        public const string SelectDynamicViews = @"
SELECT d.""view_id"", v.""name"" AS view_name, d.""view_type"", d.""constraints_json"", v.""parent_folder_id"",  v.""position""
FROM ""DeviceListView"" as d
    INNER JOIN ""ViewTree"" as v On d.""view_id"" = v.""view_id ""
WHERE d.""view_type"" in (1, 4)";

        public const string SelectStaticViewsIdsThatContainDevice = @"
SELECT vd.""view_id""
FROM ""ViewDevices"" vd
WHERE vd.""device_id""=@deviceId";

        public const string DeleteDevicesFromGroupMaps = @"
            DELETE FROM ""MapViewDevices""
            WHERE ""map_id"" IN (SELECT ""id"" FROM ""MapView"" WHERE ""group_id""=@id)
                AND ""device_id"" NOT IN (SELECT ""device_id"" FROM ""ViewDevices"" WHERE ""view_id""=@id)";

        /// <summary>
        /// Returns each matched serial number next to its device_id so the caller can pair inputs
        /// with ids. Selectors with no match produce no row.
        /// </summary>
        public const string GetDeviceIdsBySerialNumber = @"SELECT ""device_id"", ""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""serial_number"" IN (@selectors)";

        /// <summary>
        /// The join also requires Device.ip_address to equal the interface's address, so only the
        /// interface carrying the device's current IP is searched. For example, a device with two
        /// interfaces is found only by the host name on the interface whose address matches
        /// Device.ip_address.
        /// </summary>
        public const string GetDeviceIdsByHostNames = @"SELECT ""Device"".""device_id"", ""host_name""
              FROM ""DeviceNetworkInterfaces""
              INNER JOIN ""Device"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE ""DeviceNetworkInterfaces"".""host_name"" IN (@selectors)";

        /// <summary>
        /// Matches only the single ip_address stored on each Device row, and returns it beside the
        /// id so matches can be paired with inputs.
        /// </summary>
        public const string GetDeviceIdsByIpAddresses = @"SELECT ""device_id"", ""ip_address""
              FROM ""Device""
              WHERE ""ip_address"" IN (@selectors)";

        /// <summary>
        /// Limits the search to root-level view rows. When several root views share the name, every
        /// matching id is returned.
        /// </summary>
        public const string GetRootLevelViewIdByName = @"SELECT ""view_id""
              FROM ""ViewTree""
              WHERE ""name"" = @viewName AND ""folder_id"" IS NULL AND ""parent_folder_id"" IS NULL AND ""view_id"" IS NOT NULL";

        /// <summary>
        /// Reads ViewDevices directly with no join to Device, so ids of devices without a Device
        /// row are still returned.
        /// </summary>
        public const string SelectDeviceIdsForView = @"SELECT ""device_id""
              FROM ""ViewDevices""
              WHERE ""view_id"" = @viewId";
    }
}
