/*
 * Supplies the Firebird SQL text for device list views and the folders that hold them, as
 * overrides of QueryProvider properties and two methods. Every statement works over one tree
 * table, ViewTree, whose nodes carry a view_id or a folder_id, a parent_folder_id that is NULL at
 * the root, and a position among siblings. DeviceListView and DeviceListFolder hold the per-view
 * and per-folder data that those nodes point to. Inserting a view, deleting a view and renaming a
 * folder are guarded inside the SQL, which checks whether the folder is custom or the node sits at
 * the root. EXECUTE BLOCK statements take their inputs as @name defaults and read them as :name
 * inside the block body. Some statements are written here and the rest are taken from
 * QueriesFirebird.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.DeviceListView.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region Constructors

        #endregion

        #region Properties And Indexers

        /// <summary>
        /// The text ends inside an open IN list, so whatever is appended to it must supply the
        /// device ids and the closing parenthesis. The count then says how many of those ids exist
        /// in Device; for example, ids 3, 7 and 9 where only 3 and 9 exist give 2.
        /// </summary>
        public override string CheckDeviceExistance
        {
            get
            {
                return @"SELECT COUNT(*) FROM ""Device"" WHERE ""device_id"" IN (";
            }
        }

        /// <summary>
        /// A view is deleted only when it sits in a custom folder or at the root;
        /// otherwise both checks leave their variables NULL and nothing is removed.
        /// </summary>
        public override string DeleteView => @"EXECUTE BLOCK (id INTEGER = @id)
                                        AS
                                        DECLARE  Result varchar(64) = NULL;
                                        DECLARE  RootView varchar(64) = NULL;
                                          BEGIN
                                        SELECT ""ViewTree"".""view_id""
                                        FROM ""ViewTree""
                                        INNER JOIN ""DeviceListFolder"" ON ""DeviceListFolder"".""folder_id"" = ""ViewTree"".""parent_folder_id""
                                        WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                        SELECT ""view_id""
                                        FROM ""ViewTree""
                                        WHERE ""parent_folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                          IF(Result IS NOT NULL OR RootView IS NOT NULL) then 
                                          BEGIN
                                             DELETE FROM ""ViewTree"" WHERE ""view_id"" = :id;
                                             DELETE FROM ""DeviceListView"" WHERE ""view_id"" = :id;
                                             DELETE FROM ""ViewDevices"" WHERE ""view_id"" = :id;
                                          END
                                        END;";

        public override string DeleteViewColumns
        {
            get { return QueriesFirebird.DeleteViewColumns; }
        }

        public override string DeleteViewDevices
        {
            get { return QueriesFirebird.DeleteViewDevices; }
        }

        public override string EditView
        {
            get { return QueriesFirebird.EditView; }
        }

        public override string EditDynamicView
        {
            get { return QueriesFirebird.EditDynamicView; }
        }

        public override string GetFolderId
        {
            get { return @"select ""folder_id"" from ""DeviceListFolder"" where ""folder_id"" = @id"; }
        }

        public override string GetViewFolderWithViews
        {
            get
            {
                // Recursive walk down the folder tree from @folderId, which is level 0, where each
                // pass adds the child nodes of folders already found with lvl one higher. The join
                // to DeviceListFolder keeps only folder nodes, so view nodes never appear in the
                // result. For example, folder A holding B, which holds C, yields A at lvl 0, B at
                // 1 and C at 2. A folder id with no DeviceListFolder row gives an empty result.
                return @"WITH recursive folders
                                                    AS
                                                    (SELECT
                                                       ""DeviceListFolder"".""folder_id"" 
                                                       ,""ViewTree"".""name"" 
                                                       ,""DeviceListFolder"".""is_custom_folder"" 
                                                       ,""ViewTree"".""parent_folder_id""  
				                                       ,""ViewTree"".""position""  
                                                       ,0 AS lvl 
                                                      FROM ""DeviceListFolder"" 
				                                      JOIN ""ViewTree"" ON  ""ViewTree"".""folder_id"" = ""DeviceListFolder"".""folder_id""
                                                      WHERE ""DeviceListFolder"".""folder_id"" = @folderId               
				                                      UNION ALL                 
				                                      SELECT
                                                        ""dlf"".""folder_id""
                                                       ,""vt"".""name""
                                                       ,""dlf"".""is_custom_folder""
                                                       ,""vt"".""parent_folder_id""
				                                       ,""vt"".""position""
                                                       ,folders.lvl + 1 AS lvl
                                                       FROM ""ViewTree"" AS ""vt""
				                                       JOIN ""DeviceListFolder"" AS ""dlf""  ON  ""vt"".""folder_id"" = ""dlf"".""folder_id""     
                                                       JOIN folders
                                                          ON ""vt"".""parent_folder_id"" = folders.""folder_id""     
	                                                    )
                                                    SELECT
                                                     * 				 
                                                    FROM folders";
            }
        }

        /// <summary>
        /// Creates a view only when folderId is NULL (root) or names a custom folder; otherwise the
        /// block returns no row and nothing is inserted. The new id comes from
        /// GEN_DeviceListView_ID and is used for both the DeviceListView row and the ViewTree node.
        /// SUSPEND sends that id back as the single result row. The position is one past the
        /// largest sibling position, or 1 when the parent has no children; for example, siblings at
        /// 1, 2 and 4 give the new view position 5.
        /// </summary>
        public override string InsertView => @"EXECUTE BLOCK  (
                                   folderId integer = @folderId, 
                                   viewName varchar(128)= @viewName, 
                                   view_type integer= @view_type,
                                   constraintsJson blob sub_type text = @constraintsJson) 
                                   returns(id int)
                                   AS
                                   DECLARE  Result varchar(64) = NULL;
                                   BEGIN 
                                   SELECT ""is_custom_folder""
                                   FROM ""DeviceListFolder""
                                   WHERE ""folder_id"" = :folderId into :Result; 
                                      IF(:folderId IS NULL OR Result = 1) then                                        
                                      BEGIN
                                       select gen_id(""GEN_DeviceListView_ID"", 1) 
                                        from rdb$database
                                        into :id; 
                                        INSERT INTO ""DeviceListView""(""view_id"", ""view_type"", ""constraints_json"")
                                              VALUES(:id, :view_type, :constraintsJson);

                                  INSERT INTO ""ViewTree"" (""view_id"", ""parent_folder_id"", ""name"", ""position"")
								  VALUES (
                                            :id, 
                                            :folderId,
                                            :viewName,
                                             CASE 
                                               WHEN :folderId IS NULL THEN COALESCE((SELECT MAX (""position"")+1 FROM ""ViewTree"" WHERE ""parent_folder_id"" IS NULL),1)
											   ELSE COALESCE((SELECT MAX(""position"")+1 FROM ""ViewTree"" WHERE ""parent_folder_id"" = :folderId),1)
											END);
                                   SUSPEND;	
                                    END
                                  end;";

        public override string InsertViewFolder
        {
            get
            {
                // Inserts the folder row first, because its RETURNING folder_id is the id the
                // ViewTree node needs, and then places the node after its siblings. A NULL
                // parentFolder puts it at the root. The position is one past the largest sibling
                // position, or 1 when there are none. Unlike InsertView, the parent folder is not
                // checked for being custom. SUSPEND returns the new folder id as one row.
                return @"   execute block (
                                                    folderName varchar(64) = @folderName, 
                                                    isCustom int= @isCustom , 
                                                    parentFolder int = @parentFolder)
													returns (id int)
													AS
                                                    BEGIN
												    INSERT INTO ""DeviceListFolder""
                                                                ( 
                                                                ""is_custom_folder"") 
                                                                VALUES(:isCustom)
                                                                returning ""folder_id"" INTO :id;
														
												     INSERT INTO ""ViewTree"" (""folder_id"", ""parent_folder_id"", ""name"", ""position"")
                                                     VALUES(
                                                        :id,
                                                        :parentFolder,
                                                        :folderName,
                                                        CASE
                                                            WHEN :parentFolder IS NULL THEN COALESCE((SELECT MAX (""position"")+1 FROM ""ViewTree"" WHERE ""parent_folder_id"" IS NULL),1)

                                                            ELSE COALESCE((SELECT (MAX(""position"")+1) FROM ""ViewTree"" WHERE ""parent_folder_id"" = :parentFolder),1)
													    END	);

                                                    SUSPEND;
                                                    END; ";
            }
        }

        public override string IsViewExists
        {
            get { return @"SELECT COUNT(*) FROM ""DeviceListView"" where ""view_id"" = @id"; }
        }

        public override string SelectAllDeviceIds
        {
            get { return @"SELECT ""device_id"" FROM ""Device"""; }
        }

        /// <summary>
        /// Column ids come back in column_order, so the row order is the view's display order.
        /// </summary>
        public override string SelectColumnsByViewId
        {
            get { return @"SELECT ""column_id"" FROM ""ViewColumns"" WHERE ""view_id"" = @id ORDER BY ""column_order"""; }
        }

        /// <summary>
        /// The inner join to Device drops ViewDevices entries whose device no longer exists, so
        /// only current devices are returned.
        /// </summary>
        public override string SelectDevicesByViewId
        {
            get { return @"
SELECT v.""device_id""
FROM ""ViewDevices"" v
    INNER JOIN ""Device"" d ON d.""device_id"" = v.""device_id""
WHERE v.""view_id"" = @id" ; }
        }

        public override string SelectViewByFolderIdQuery
        {
            get
            {
                // Matches only views whose direct parent is @id, so views in nested subfolders are
                // not included. Root views are never matched here, because parent_folder_id = NULL
                // is never true; SelectRootViews covers those.
                return @"SELECT 
                                                       ""d"".""view_id"" AS ""view_id"", 
                                                        ""v"".""name"" AS ""view_name"", 
                                                        ""d"".""view_type"" AS ""view_type"", 
                                                        ""d"".""constraints_json"" AS ""constraints_json"",
                                                        ""v"".""parent_folder_id"" AS ""parent_folder_id"", 
                                                        ""v"".""position"" AS ""position""
                                                        FROM ""DeviceListView"" as ""d""
                                                        Join ""ViewTree"" as ""v"" On ""d"".""view_id"" = ""v"".""view_id""
                                                        WHERE ""v"".""parent_folder_id"" = @id";
            }
        }

        public override string SelectRootViews
        {
            get
            {
                // The inner join keeps only root nodes that also have a DeviceListView row. Unlike
                // the per-folder and per-id queries, this one returns no view_type or
                // constraints_json.
                return @"SELECT 
                                                ""DeviceListView"".""view_id"" AS ""view_id"",
                                                ""ViewTree"".""name"" AS ""view_name"",
                                                ""ViewTree"".""parent_folder_id"" AS ""parent_folder_id"",
                                                ""ViewTree"".""position"" AS ""position""
                                                FROM ""DeviceListView"" JOIN ""ViewTree"" ON ""DeviceListView"".""view_id"" = ""ViewTree"".""view_id""
                                                WHERE  ""ViewTree"".""parent_folder_id"" IS NULL AND  ""ViewTree"".""view_id"" IS NOT NULL";
            }
        }

        public override string SelectViewByViewIdQuery
        {
            get
            {
                // Returns at most the one view with view_id @id, together with its tree placement.
                // A view without a ViewTree node is not returned, because the join is an inner
                // join.
                return @"SELECT 
                                                        ""d"".""view_id"" AS ""view_id"", 
                                                        ""v"".""name"" AS ""view_name"", 
                                                        ""d"".""view_type"" AS ""view_type"", 
                                                        ""d"".""constraints_json"" AS ""constraints_json"",
                                                        ""v"".""parent_folder_id"" AS ""parent_folder_id"", 
                                                        ""v"".""position"" AS ""position""
                                                        FROM ""DeviceListView"" as ""d""
                                                        Join ""ViewTree"" as ""v"" On ""d"".""view_id"" = ""v"".""view_id""
                                                       WHERE ""d"".""view_id"" = @id";
            }
        }

        public override string SelectViewFolderIdQuery
        {
            // parent_folder_id comes back NULL for a view at the root, so a NULL value and an
            // empty result mean different things. The SQL is the same as GetParentFoldeIdByViewId.
            get { return @"SELECT ""parent_folder_id"" FROM ""ViewTree"" WHERE ""view_id"" = @id"; }
        }

        public override string UpdateViewFolderName
        {
            get
            {
                // Renames only custom folders. If the folder is not custom or does not exist, the
                // subquery is not 1 and the UPDATE is skipped, with no error raised. The name
                // lives on the ViewTree node, not on DeviceListFolder.
                return @"EXECUTE BLOCK ( 
                                                    folderName varchar(64) = @folderName, 
                                                    folderId int= @folderId )
                                                    AS
                                                    BEGIN
                                                    IF((SELECT ""is_custom_folder"" FROM ""DeviceListFolder"" WHERE ""folder_id"" = :folderId) = 1 ) THEN
                                                        BEGIN 
                                                         UPDATE ""ViewTree"" SET ""name"" = :folderName WHERE ""folder_id"" = :folderId;
                                                        END 
                                                    END;";
            }
        }

        public override string UpdateFolder { get { return QueriesFirebird.UpdateFolder; } }

        public override string SelectFolders
        {
            get
            {
                // Lists every folder, custom or not, with its name, parent and position from its
                // tree node. The rows come in no fixed order.
                return @"Select 
                                            ""d"".""folder_id"", 
                                            ""v"".""name"" AS folder_name,
                                            ""d"".""is_custom_folder"", 
                                            ""v"".""parent_folder_id"", 
                                            ""v"".""position"" 
                                            From ""DeviceListFolder"" as ""d"" 
                                            Join ""ViewTree"" as ""v"" On ""d"".""folder_id"" = ""v"".""folder_id""";
            }
        }

        public override string SelectViewByFolderIdWithViewTypeFilter
        {
            get { return QueriesFirebird.SelectViewByFolderIdWithViewTypeFilter; }
        }

        public override string DeleteFolder => QueriesFirebird.DeleteFolder;

        public override string UpdateParentFolder
        {
            get
            {
                // Renumbers the direct children of folderId to 1, 2, 3 in their current position
                // order, which closes gaps; for example, positions 2, 5 and 9 become 1, 2 and 3.
                // The loop ends when FETCH sets row_count to 0. After each update, i is read back
                // as the just-written position plus 1, so it advances by one each pass. Only
                // direct children are touched, not deeper levels.
                return @" EXECUTE block( folderId INT = @folderId)
                                                    AS
                                                    DECLARE id INT;
													DECLARE i INT = 1;  
													DECLARE nodes CURSOR FOR (SELECT ""node_id""
																								FROM ""ViewTree"" 
																								WHERE ""parent_folder_id"" = :folderId 
																								ORDER BY ""position"" ASC);
													BEGIN
													 OPEN nodes;
													  while (1=1) do
													  BEGIN
													    FETCH nodes INTO :id;
                                                        IF (row_count = 0) then leave;														
														UPDATE ""ViewTree"" SET ""position"" = :i WHERE ""node_id"" = :id;
                                                        SELECT ""position"" + 1 FROM ""ViewTree"" WHERE ""node_id"" = :id INTO :i;
													   END
                                                      CLOSE nodes;
                                                   END;";
            }
        }

        public override string GetParentFoldeId
        {
            // Looks up a folder's parent by the folder's own folder_id. A NULL result means the
            // folder sits at the root.
            get { return @"SELECT ""parent_folder_id"" FROM ""ViewTree"" WHERE ""folder_id"" = @folderId"; }
        }

        public override string MoveView => QueriesFirebird.MoveView;

        public override string SelectAllFolders
        {
            get
            {
                // Returns every tree node, folders and views alike. The left join fills view_type
                // only for view nodes and leaves it NULL for folder nodes. Ordering by parent and
                // then position groups siblings together in display order, with the root group
                // placed wherever the database sorts NULLs.
                return @"SELECT  
                                                ""v"".""name"" AS ""name"", 
                                                ""v"".""folder_id"" AS ""folder_id"",
                                                ""v"".""position"" AS ""position"",
											    ""v"".""view_id"" AS ""view_id"",
											    ""v"".""parent_folder_id"" AS ""parent_folder_id"",
                                                ""d"".""view_type"" AS ""view_type""
                                                FROM ""ViewTree"" AS ""v""  
                                                LEFT JOIN ""DeviceListView"" as ""d"" On ""v"".""view_id"" = ""d"".""view_id""
                                                ORDER BY ""v"".""parent_folder_id"", ""v"".""position"" ";
            }
        }

        public override string GetParentFoldeIdByViewId
        {
            get { return @"SELECT ""parent_folder_id"" FROM ""ViewTree"" WHERE ""view_id"" = @id"; }
        }

        public override string UpdateParentFolderId => QueriesFirebird.UpdateParentFolderId;

        public override string CountOfCopiesView
        {
            get
            {
                // Counts the views (view_id not NULL) that share the given parent and whose name
                // matches the LIKE pattern @endName. The second condition lets a NULL
                // @parentFolderId match root nodes, which a plain = would never do. Folder nodes
                // are not counted.
                return @" SELECT Count(*) AS ""count"" FROM ""ViewTree"" WHERE (""parent_folder_id"" = @parentFolderId OR ""parent_folder_id"" IS NULL AND @parentFolderId IS NULL) AND ""view_id"" IS NOT NULL AND ""name"" LIKE @endName";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns, unchanged, whatever QueriesFirebird.AddViewColumns builds for the given number
        /// of columns.
        /// </summary>
        public override string InsertViewColumns(int columnsCount)
        {
            return QueriesFirebird.AddViewColumns(columnsCount);
        }

        /// <summary>
        /// Returns, unchanged, the text QueriesFirebird.AddViewDevices builds for the given device
        /// count.
        /// </summary>
        public override string InsertViewDevices(int devicesCount)
        {
            return QueriesFirebird.AddViewDevices(devicesCount);
        }

        #endregion

        #region QueriesFirebird

        public override string CheckViewName
        {
            get
            {
                return QueriesFirebird.CheckViewName;
            }
        }

        public override string CheckFolderName
        {
            get
            {
                return QueriesFirebird.CheckFolderName;
            }
        }

        #endregion
    }
}
