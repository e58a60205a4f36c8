/*
 * Supplies the Firebird SQL and PSQL EXECUTE BLOCK text used to keep device-list views and folders
 * in a tree. DeviceListFolder and DeviceListView hold per-folder and per-view data, and ViewTree
 * holds one node per folder or view with its name, parent_folder_id and position among its
 * siblings. Insert blocks put a new node at MAX(position)+1 of its parent, or 1 when the parent is
 * empty. Move and edit blocks close the gap left in the old parent and, when a target slot is
 * given, open a gap in the new one. Most view-changing blocks act only when the parent is a custom
 * folder or the root level, and a NULL parent_folder_id marks the root, so parent comparisons are
 * written to treat two NULLs as equal.
 */
using System.Text;

namespace VELRITIX.DataAccess.Data.DeviceListView.Query
{
    /// <summary>
    /// No instance state is used: every member is a constant or static string, or a static method
    /// that builds one, so callers bind the named @ parameters themselves.
    /// </summary>
    public class QueriesFirebird
    {
        public const string GetViewFolderWithViews = @"WITH recursive folders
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
        public const string CountOfCopiesView = " SELECT Count(*) AS \"count\" FROM \"ViewTree\" WHERE (\"parent_folder_id\" = @parentFolderId OR \"parent_folder_id\" IS NULL AND @parentFolderId IS NULL) AND \"view_id\" IS NOT NULL AND \"name\" LIKE @endName";
        /// <summary>
        /// Creates a view and returns its new id as a single row through SUSPEND, but only when
        /// folderId is NULL (root level) or the target folder's is_custom_folder is 1. Otherwise no
        /// SUSPEND runs and the block returns no rows, so callers can detect a refused insert by
        /// the empty result. The id comes from generator GEN_DeviceListView_ID and is used for both
        /// the DeviceListView row and the ViewTree node. The node's position is one past the
        /// highest sibling position, for example 4 when siblings hold 1 to 3, and COALESCE turns
        /// the NULL MAX of an empty parent into 1.
        /// </summary>
        public const string InsertView = @"EXECUTE BLOCK  (
                                   folderId integer = @folderId, 
                                   viewName varchar(128)= @viewName, 
                                   view_type integer= @view_type,
                                   constraintsJson blob = @constraintsJson) 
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
        public const string FolderIsCustom = @"EXECUTE BLOCK (id INTEGER = @id)
                                        AS
                                        DECLARE  Result varchar(64) = NULL;
                                        DECLARE  RootView varchar(64) = NULL;
                                          BEGIN
                                        SELECT ""ViewTree"".""view_id""
                                        FROM ""ViewTree""
                                        INNER JOIN ""DeviceListFolder"" ON ""DeviceListFolder"".""folder_id"" = ""ViewTree"".""folder_id""
                                        WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                        SELECT ""view_id""
                                        FROM ""ViewTree""
                                        WHERE ""folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                          IF(Result IS NOT NULL OR RootView IS NOT NULL) then ";
        /// <summary>
        /// The text ends inside an open IN list, so a comma-separated list of device ids and a
        /// closing parenthesis must be appended before it is valid SQL. The single COUNT(*) value
        /// can then be compared with the number of ids supplied.
        /// </summary>
        public const string CheckDeviceExistance = @"SELECT COUNT(*) FROM ""Device"" WHERE ""device_id"" IN (";
        public const string IsViewExists = @"SELECT COUNT(*) FROM ""DeviceListView"" where ""view_id"" = @id";
        /// <summary>
        /// Creates a folder and returns its new folder_id as one row through SUSPEND. The
        /// DeviceListFolder insert runs first because its RETURNING clause supplies the id that the
        /// ViewTree node needs. The node goes to the end of the parent, at MAX(position)+1, or 1
        /// for an empty parent; a NULL parentFolder puts it at the root. Unlike InsertView, this
        /// block reads nothing about whether the parent is a custom folder.
        /// </summary>
        public const string InsertViewFolder = @"   execute block (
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
        public const string SelectDevicesByViewId = @"
SELECT v.""device_id""
FROM ""ViewDevices"" v
    INNER JOIN ""Device"" d ON d.""device_id"" = v.""device_id""
WHERE v.""view_id"" = @id";
        public const string InsertViewColumns = @"EXECUTE BLOCK (@params)
                                                  AS
                                                  BEGIN
                                                  INSERT INTO ""ViewColumns""
                                                      (""view_id"", 
                                                       ""column_id"",
                                                       ""column_order"")";

        public static string AddViewColumns(int columnsCount)
        {
            // Starts from the INSERT head; the row SELECTs are appended directly after its column
            // list.
            var sql = new StringBuilder(InsertViewColumns);
            // Collects the block's input parameter declarations separately, because they go into
            // the header, which sits before the body text built in this loop.
            var queryValues = new StringBuilder();

            for (var i = 0; i < columnsCount; i++)
            {
                // RDB$DATABASE is Firebird's one-row system table, so each SELECT yields exactly
                // one row of parameter values.
                sql.AppendLine($@"SELECT :viewId{i}, :value{i}, :order{i} FROM RDB$DATABASE");

                // UNION ALL joins the rows, and only the last SELECT is closed with a semicolon,
                // which ends the INSERT statement inside the block.
                if (i != columnsCount - 1)
                    sql.AppendLine("UNION ALL");
                else
                    sql.Append(";");

                // Each declaration ends with a comma so that the next one can follow; the comma
                // after the final one is trimmed after the loop.
                queryValues.Append($@"viewId{i} INTEGER = @viewId{i},
                                     value{i} INTEGER = @value{i},
                                     order{i} INTEGER = @order{i},");
            }

            // Drops that trailing comma. columnsCount must be at least 1: with 0 the builder is
            // empty and setting its Length to -1 throws ArgumentOutOfRangeException.
            queryValues.Length -= 1;

            // Puts the declarations into the "(@params)" slot of the header. The generated body
            // uses ":name" references, so this replacement does not touch it.
            sql.Replace("@params", queryValues.ToString());
            sql.Append("END");
            return sql.ToString();
        }

        public const string InsertViewDevices = @"EXECUTE BLOCK (@params)
                                                  AS
                                                  BEGIN
                                                  INSERT INTO ""ViewDevices""
                                                      (""view_id"", 
                                                       ""device_id"")";

        public static string AddViewDevices(int devicesCount)
        {
            var sql = new StringBuilder(InsertViewDevices);
            var queryValues = new StringBuilder();

            for (var i = 0; i < devicesCount; i++)
            {
                sql.AppendLine($@"SELECT :viewId{i}, :value{i} FROM RDB$DATABASE ");

                if (i != devicesCount - 1)
                    sql.AppendLine("UNION ALL");
                else
                    sql.Append(";");

                queryValues.Append($@"viewId{i} INTEGER = @viewId{i},
                                     value{i} VARCHAR(64) = @value{i},");
            }

            // Removes the comma after the last declaration; this throws
            // ArgumentOutOfRangeException when devicesCount is 0 and the builder is empty.
            queryValues.Length -= 1;

            sql.Replace("@params", queryValues.ToString());
            // Unlike AddViewColumns, the block text here ends with "END;".
            sql.Append("END;");
            return sql.ToString();
        }

        /// <summary>
        /// Returns a view's column ids in their stored column_order, so the caller gets them in
        /// display order without sorting.
        /// </summary>
        public const string SelectColumnsByViewId = @"SELECT ""column_id"" FROM ""ViewColumns"" WHERE ""view_id"" = @id ORDER BY ""column_order""";
        /// <summary>
        /// Returns the folder_id back when the folder exists and no row when it does not, which
        /// makes it an existence check.
        /// </summary>
        public const string GetFolderId = @"select ""folder_id"" from ""DeviceListFolder"" where ""folder_id"" = @id";
        /// <summary>
        /// Renames a folder's ViewTree node only when its DeviceListFolder row has is_custom_folder
        /// = 1. For an unknown folderId the subquery yields NULL, the comparison is not true, and
        /// nothing is updated.
        /// </summary>
        public const string UpdateViewFolderName = @"EXECUTE BLOCK ( 
                                                    folderName varchar(64) = @folderName, 
                                                    folderId int= @folderId )
                                                    AS
                                                    BEGIN
                                                    IF((SELECT ""is_custom_folder"" FROM ""DeviceListFolder"" WHERE ""folder_id"" = :folderId) = 1 ) THEN
                                                        BEGIN 
                                                         UPDATE ""ViewTree"" SET ""name"" = :folderName WHERE ""folder_id"" = :folderId;
                                                        END 
                                                    END;";

        /// <summary>
        /// Returns one view with its name, type, constraints JSON, parent and position. The inner
        /// join means a DeviceListView row with no ViewTree node returns nothing.
        /// </summary>
        public const string SelectViewByViewIdQuery = @"SELECT 
                                                        ""d"".""view_id"" AS ""view_id"", 
                                                        ""v"".""name"" AS ""view_name"", 
                                                        ""d"".""view_type"" AS ""view_type"", 
                                                        ""d"".""constraints_json"" AS ""constraints_json"",
                                                        ""v"".""parent_folder_id"" AS ""parent_folder_id"", 
                                                        ""v"".""position"" AS ""position""
                                                        FROM ""DeviceListView"" as ""d""
                                                        Join ""ViewTree"" as ""v"" On ""d"".""view_id"" = ""v"".""view_id""
                                                       WHERE ""d"".""view_id"" = @id";
        public const string SelectViewByFolderIdQuery = @"SELECT 
                                                       ""d"".""view_id"" AS ""view_id"", 
                                                        ""v"".""name"" AS ""view_name"", 
                                                        ""d"".""view_type"" AS ""view_type"", 
                                                        ""d"".""constraints_json"" AS ""constraints_json"",
                                                        ""v"".""parent_folder_id"" AS ""parent_folder_id"", 
                                                        ""v"".""position"" AS ""position""
                                                        FROM ""DeviceListView"" as ""d""
                                                        Join ""ViewTree"" as ""v"" On ""d"".""view_id"" = ""v"".""view_id""
                                                        WHERE ""v"".""parent_folder_id"" = @id";
        /// <summary>
        /// Returns root-level views, meaning those whose node has a NULL parent_folder_id. It has
        /// no view_type or constraints_json columns, unlike SelectViewByFolderIdQuery.
        /// </summary>
        public const string SelectRootViews = @"SELECT 
                                                ""DeviceListView"".""view_id"" AS ""view_id"",
                                                ""ViewTree"".""name"" AS ""view_name"",
                                                ""ViewTree"".""parent_folder_id"" AS ""parent_folder_id"",
                                                ""ViewTree"".""position"" AS ""position""
                                                FROM ""DeviceListView"" JOIN ""ViewTree"" ON ""DeviceListView"".""view_id"" = ""ViewTree"".""view_id""
                                                WHERE  ""ViewTree"".""parent_folder_id"" IS NULL AND  ""ViewTree"".""view_id"" IS NOT NULL";
        public const string SelectViewFolderIdQuery = @"SELECT ""parent_folder_id"" FROM ""ViewTree"" WHERE ""view_id"" = @id";
        /// <summary>
        /// Returns every device id, in no stated order.
        /// </summary>
        public const string SelectAllDeviceIds = @"SELECT ""device_id"" FROM ""Device""";

        /// <summary>
        /// Deletes a view's ViewTree node, its DeviceListView row and its ViewDevices links, all
        /// from within one block. It runs only when one of two lookups finds a row. The first
        /// lookup needs the ViewTree row for view_id :id to join a DeviceListFolder row with
        /// is_custom_folder = 1 through that row's folder_id. The second needs the ViewTree row for
        /// view_id :id to have a NULL folder_id. When neither finds a row, Result and RootView stay
        /// NULL and nothing is deleted. ViewColumns rows are handled by DeleteViewColumns, not
        /// here.
        /// </summary>
        public const string DeleteView = @"EXECUTE BLOCK (id INTEGER = @id)
                                        AS
                                        DECLARE  Result varchar(64) = NULL;
                                        DECLARE  RootView varchar(64) = NULL;
                                          BEGIN
                                        SELECT ""ViewTree"".""view_id""
                                        FROM ""ViewTree""
                                        INNER JOIN ""DeviceListFolder"" ON ""DeviceListFolder"".""folder_id"" = ""ViewTree"".""folder_id""
                                        WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                        SELECT ""view_id""
                                        FROM ""ViewTree""
                                        WHERE ""folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                          IF(Result IS NOT NULL OR RootView IS NOT NULL) then 
                                             BEGIN DELETE FROM ""ViewTree"" WHERE ""view_id"" = :id;
                                             DELETE FROM ""DeviceListView"" WHERE ""view_id"" = :id;
                                             DELETE FROM ""ViewDevices"" WHERE ""view_id"" = :id; END
                                        END;";
        public const string GetParentFoldeIdByViewId = @"SELECT ""parent_folder_id"" FROM ""ViewTree"" WHERE ""view_id"" = @id";
        /// <summary>
        /// Returns every ViewTree node, both folders and views, grouped by parent and ordered by
        /// position within each parent. The LEFT JOIN keeps folder nodes, whose view_type is NULL,
        /// while view nodes carry their type.
        /// </summary>
        public const string SelectAllFolders = @"SELECT  
                                                ""v"".""name"" AS ""name"", 
                                                ""v"".""folder_id"" AS ""folder_id"",
                                                ""v"".""position"" AS ""position"",
                                                ""v"".""view_id"" AS ""view_id"",
                                                ""v"".""parent_folder_id"" AS ""parent_folder_id"",
                                                ""d"".""view_type"" AS ""view_type""
                                                FROM ""ViewTree"" AS ""v""  
                                                LEFT JOIN ""DeviceListView"" as ""d"" On ""v"".""view_id"" = ""d"".""view_id""
                                                ORDER BY ""v"".""parent_folder_id"", ""v"".""position"" ";
        /// <summary>
        /// Renumbers the children of folderId to 1, 2, 3, ... in their current position order,
        /// removing gaps. The cursor walks the children in ascending position. The loop sets each
        /// node's position to i and then reads that position + 1 back into i, so, for example,
        /// positions 2, 5 and 9 become 1, 2 and 3. The loop ends when FETCH finds no more rows and
        /// row_count becomes 0. Nodes are matched by node_id, so every child must have one.
        /// </summary>
        public const string UpdateParentFolder = @" EXECUTE block( folderId INT = @folderId)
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
        public const string GetParentFoldeId = @"SELECT ""parent_folder_id"" FROM ""ViewTree"" WHERE ""folder_id"" = @folderId";
        /// <summary>
        /// Returns every folder with its name (aliased folder_name), custom flag, parent and
        /// position. The inner join skips any DeviceListFolder row that has no ViewTree node.
        /// </summary>
        public const string SelectFolders = @"Select 
                                            ""d"".""folder_id"", 
                                            ""v"".""name"" AS folder_name,
                                            ""d"".""is_custom_folder"", 
                                            ""v"".""parent_folder_id"", 
                                            ""v"".""position"" 
                                            From ""DeviceListFolder"" as ""d"" 
                                            Join ""ViewTree"" as ""v"" On ""d"".""folder_id"" = ""v"".""folder_id""";
        /// <summary>
        /// PSQL statements with no EXECUTE BLOCK around them: the enclosing block must declare
        /// parentFolderId, positionId and temp. They open a slot at positionId by shifting every
        /// sibling at or after it up by one, for example turning positions 1, 2, 3 into 1, 3, 4 for
        /// positionId 2. The root case gets its own branch because "parent_folder_id = NULL" would
        /// match nothing.
        /// </summary>
        public const string UpdateNewFolder = @"
                                                IF(:parentFolderId IS NULL) THEN
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId;
                                                END
                                                ELSE
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId;
                                                END";


        /// <summary>
        /// Updates a view's type, constraints JSON and name when parentFolderId is NULL or names a
        /// folder with is_custom_folder = 1. Otherwise the block ends without changes.
        /// parentFolderId is used only for this check: the view's parent and position are not
        /// changed here.
        /// </summary>
        public static string EditView = @"EXECUTE BLOCK (
                                   viewName varchar(128) = @viewName,
                                   view_type integer = @view_type,
                                   constraintsJson blob sub_type text = @constraintsJson,
                                   viewId integer = @viewId,
                                   parentFolderId INT = @parentFolderId)
                                   AS
                                   DECLARE  Result varchar(64) = NULL;
                                   BEGIN                                 

                                       SELECT ""is_custom_folder""
                                       FROM ""DeviceListFolder""
                                       WHERE ""folder_id"" = :parentFolderId into :Result; 
                                       IF(:parentFolderId IS NULL OR Result = 1) THEN
                                       BEGIN
                                           UPDATE ""DeviceListView"" SET 
                                                ""view_type"" = :view_type,
                                                ""constraints_json"" = :constraintsJson
                                           WHERE ""view_id"" =  :viewId;

                                           UPDATE ""ViewTree"" SET ""name"" = :viewName WHERE ""view_id"" = :viewId;
                                       END
                                  END;";

        /// <summary>
        /// Like EditView, but it first moves the view to parentFolderId when that differs from the
        /// view's current parent. The three-part inequality is needed because "!=" with a NULL side
        /// is never true: the extra terms catch moves between the root and a folder. A moved view
        /// goes to the end of its new parent (MAX+1, or 1 if empty). Siblings left behind at or
        /// after its old position shift down by one, so old positions 1 to 4 with the view at 2
        /// become 1 to 3. The move runs before, and regardless of, the custom-folder check that
        /// guards the field updates.
        /// </summary>
        public static string EditDynamicView = @"EXECUTE BLOCK (
                                   viewName varchar(128) = @viewName,
                                   view_type integer = @view_type,
                                   constraintsJson blob sub_type text = @constraintsJson,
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
							                             FROM ""ViewTree""
							                             WHERE ""view_id"" = :viewId
                                     FOR UPDATE
                                     INTO :currentParentFolder, :currentPosition;

                                      IF(:currentParentFolder != :parentFolderId 
                                         OR (:currentParentFolder IS NULL AND :parentFolderId IS NOT NULL) 
                                         OR (:currentParentFolder IS NOT NULL AND :parentFolderId IS NULL)
                                      ) THEN
                                       BEGIN
								                                       UPDATE ""ViewTree"" 
                                           SET ""parent_folder_id"" = :parentFolderId, 
                                           ""position"" = COALESCE(
                                                         (SELECT MAX(""position"")+1 FROM ""ViewTree"" WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL))),1)
                                           WHERE ""view_id"" = :viewId;	
				
								                                       --update old folder
                                           SELECT COUNT(*)
                                           FROM ""ViewTree""
                                           WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) 
                                           AND ""position"" >= :currentPosition
                                           FOR UPDATE
                                           INTO :temp;

                                           UPDATE ""ViewTree""
                                           SET ""position"" = ""position"" - 1
								                                       WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL))
                                           AND ""position"" >= :currentPosition;
                                       END

                                       SELECT ""is_custom_folder""
                                       FROM ""DeviceListFolder""
                                       WHERE ""folder_id"" = :parentFolderId into :Result; 

                                       IF(:parentFolderId IS NULL OR Result = 1) THEN
                                       BEGIN
                                           UPDATE ""DeviceListView"" SET 
                                                ""view_type"" = :view_type,
                                                ""constraints_json"" = :constraintsJson
                                           WHERE ""view_id"" =  :viewId;

                                           UPDATE ""ViewTree"" SET ""name"" = :viewName WHERE ""view_id"" = :viewId;
                                       END
                                  END;";
        /// <summary>
        /// Moves a view to the positionId-th slot, 1-based, of parentFolderId, within the same
        /// parent or across parents. In the same parent, the view first goes to MAX+1 and the
        /// siblings above its old slot shift down, closing the gap. The target slot is then
        /// resolved: past the sibling count it becomes MAX+1 (1 if empty), otherwise it is the
        /// position of the positionId-th sibling by position. That slot is opened by shifting
        /// siblings up, and the view is placed in it. Trace for A1 B2 C3 D4 with B moved to slot 4:
        /// B becomes 5, C and D become 2 and 3, then B 4, and the slot resolves to 4. B shifts to 5
        /// and is set to 4, giving A1 C2 D3 B4.
        /// </summary>
        public static string MoveView = @"EXECUTE BLOCK(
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
		                                 FROM ""ViewTree""
		                                 WHERE ""view_id"" = :viewId
                                         INTO :currentParentFolder, :currentPosition;
                                       
                                        --change new folder
                                        IF(:currentParentFolder = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL))THEN
                                        BEGIN
 
                                            UPDATE ""ViewTree""
                                            SET ""position"" = (SELECT MAX(""position"")+1 FROM ""ViewTree"" WHERE (""parent_folder_id"" = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)))
                                            WHERE ""view_id"" = :viewId; 

                                            SELECT Count(*) 
                                            FROM ""ViewTree"" 
                                            WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL))
                                            FOR UPDATE
                                            INTO :temp;

                                            UPDATE ""ViewTree"" 
                                            SET ""position"" = ""position"" - 1
                                            WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL));  
                                         
                                        END

                                        --calculate new position
                                        SELECT COUNT(*) 
                                        FROM ""ViewTree"" 
                                        WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                        INTO :countRow;

                                        IF(:countRow < :positionId )THEN
                                            BEGIN
                                                SELECT COALESCE(MAX(""position"")+1, 1) 
                                                FROM ""ViewTree""  
                                                WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                INTO :positionId;        
                                            END
                                        ELSE
                                            BEGIN
                                               SELECT FIRST 1 ""position"" 
                                                FROM (
                                                    SELECT FIRST (:positionId) * FROM ""ViewTree"" 
                                                    WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                    ORDER BY ""position"") AS ""a""
                                                ORDER BY ""position"" DESC
                                                INTO :positionId;
                                            END

	                                    
                                                IF(:parentFolderId IS NULL) THEN
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId;
                                                END
                                                ELSE
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId;
                                                END
	
	                                    --set new parent folder and new position
                                        UPDATE  ""ViewTree""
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
                                                    FROM ""ViewTree""
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition
                                                    FOR UPDATE
                                                    INTO :positionId;

                                                    UPDATE ""ViewTree""
                                                    SET ""position"" = ""position"" - 1
	                                                WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition;	 
                                        END 
                                    END;";
        /// <summary>
        /// Removes all device links of view :id, guarded by the same two ViewTree lookups as
        /// DeleteView; when neither finds a row, nothing is deleted.
        /// </summary>
        public static string DeleteViewDevices = @"EXECUTE BLOCK (id INTEGER = @id)
                                        AS
                                        DECLARE  Result varchar(64) = NULL;
                                        DECLARE  RootView varchar(64) = NULL;
                                          BEGIN
                                        SELECT ""ViewTree"".""view_id""
                                        FROM ""ViewTree""
                                        INNER JOIN ""DeviceListFolder"" ON ""DeviceListFolder"".""folder_id"" = ""ViewTree"".""folder_id""
                                        WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                        SELECT ""view_id""
                                        FROM ""ViewTree""
                                        WHERE ""folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                          IF(Result IS NOT NULL OR RootView IS NOT NULL) then  DELETE FROM ""ViewDevices"" WHERE ""view_id"" = :id; end";
        /// <summary>
        /// Removes all column links of view :id, guarded by the same two ViewTree lookups as
        /// DeleteView and DeleteViewDevices.
        /// </summary>
        public static string DeleteViewColumns = @"EXECUTE BLOCK (id INTEGER = @id)
                                        AS
                                        DECLARE  Result varchar(64) = NULL;
                                        DECLARE  RootView varchar(64) = NULL;
                                          BEGIN
                                        SELECT ""ViewTree"".""view_id""
                                        FROM ""ViewTree""
                                        INNER JOIN ""DeviceListFolder"" ON ""DeviceListFolder"".""folder_id"" = ""ViewTree"".""folder_id""
                                        WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                        SELECT ""view_id""
                                        FROM ""ViewTree""
                                        WHERE ""folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                          IF(Result IS NOT NULL OR RootView IS NOT NULL) then  DELETE FROM ""ViewColumns"" WHERE ""view_id"" = :id; end";

        /// <summary>
        /// Deletes the ViewTree nodes of folder folderId, of every folder below it, and of every
        /// view whose parent is one of those folders. Both recursive CTEs collect the start folder
        /// and then any node whose parent is already collected. View nodes add NULL folder_ids, and
        /// IN never matches those, so the second condition is what catches the views. The CTE is
        /// repeated because each IN subquery needs its own. Only ViewTree rows are deleted by this
        /// block.
        /// </summary>
        public static string DeleteFolder = @"EXECUTE block(folderId INT = @folderId)
                                                    AS
                                                    BEGIN
                                                    DELETE FROM ""ViewTree""
                                                    WHERE ""folder_id"" IN
                                                        (
                                                         WITH RECURSIVE Results AS (SELECT
                                                          ""ViewTree"".""folder_id""
                                                          FROM ""ViewTree"" 
                                                          WHERE ""ViewTree"".""folder_id"" = :folderId
                                                          UNION ALL
                                                          SELECT
                                                            ""vt"".""folder_id""
                                                           FROM ""ViewTree"" AS ""vt""    
                                                           JOIN Results
                                                              ON ""vt"".""parent_folder_id"" = Results.""folder_id""  
                                                        ) 
                                                         SELECT ""folder_id"" FROM Results
                                                        )

                                                   OR ""view_id"" IN (SELECT ""view_id"" FROM ""ViewTree"" WHERE ""parent_folder_id"" IN 
                                                        (
                                                         WITH RECURSIVE Results AS (SELECT
                                                          ""ViewTree"".""folder_id""
                                                          FROM ""ViewTree"" 
                                                          WHERE ""ViewTree"".""folder_id"" = :folderId
                                                          UNION ALL
                                                          SELECT
                                                            ""vt"".""folder_id""
                                                           FROM ""ViewTree"" AS ""vt""    
                                                           JOIN Results
                                                              ON ""vt"".""parent_folder_id"" = Results.""folder_id""  
                                                        ) 
                                                         SELECT ""folder_id"" FROM Results
                                                        ));
                                                  END;";

        public static string SelectViewByFolderIdWithViewTypeFilter = @"SELECT 
                                                       ""d"".""view_id"" AS ""view_id"", 
                                                        ""v"".""name"" AS ""view_name"", 
                                                        ""d"".""view_type"" AS ""view_type"", 
                                                        ""d"".""constraints_json"" AS ""constraints_json"",
                                                        ""v"".""parent_folder_id"" AS ""parent_folder_id"", 
                                                        ""v"".""position"" AS ""position""
                                                        FROM ""DeviceListView"" as ""d""
                                                        Join ""ViewTree"" as ""v"" On ""d"".""view_id"" = ""v"".""view_id""
                                                        WHERE ""v"".""parent_folder_id"" = @id AND ""d"".""view_id"" NOT IN (@viewIds)";
        /// <summary>
        /// Moves folder folderId to the positionId-th slot of parentFolderId. It uses the same
        /// steps as MoveView but matches the node by folder_id: it closes the gap first when
        /// staying in the same parent, then resolves the slot. A slot past the sibling count means
        /// the end (MAX+1, or 1 for an empty parent); otherwise it means the position of the
        /// positionId-th sibling. It then shifts siblings at or after that slot up by one, writes
        /// the new parent and position, and, when the parent changed, shifts old siblings at or
        /// after the old position down by one. Example: folder at root position 2 moved into a
        /// folder holding positions 1 and 2 with positionId 5; the count 2 is less than 5, so it
        /// lands at 3.
        /// </summary>
        public static string UpdateFolder = @"	EXECUTE block(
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
							                                                FROM ""ViewTree""
							                                                WHERE ""folder_id"" = :folderId
                                                        INTO :currentParentFolder, :currentPosition;

                                                        --change new folder
                                                        IF(:currentParentFolder = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)) THEN
                                                        BEGIN
 
                                                            UPDATE ""ViewTree""
                                                            SET ""position"" = (SELECT MAX(""position"")+1 FROM ""ViewTree"" WHERE (""parent_folder_id"" = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)))
                                                            WHERE ""folder_id"" = :folderId; 
    
                                                            SELECT Count(*) 
                                                            FROM ""ViewTree"" 
                                                            WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL))
                                                            FOR UPDATE
                                                            INTO :temp;  

                                                            UPDATE ""ViewTree"" 
                                                            SET ""position"" = ""position"" - 1
                                                            WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL));  
                                         
                                                        END

                                                        --calculate new position
                                                        SELECT COUNT(*) 
                                                        FROM ""ViewTree"" 
                                                        WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                        INTO :countRow;

                                                        IF(:countRow < :positionId )THEN
                                                            BEGIN
                                                                SELECT COALESCE(MAX(""position"")+1, 1) 
                                                                FROM ""ViewTree""  
                                                                WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                                INTO :positionId;        
                                                            END
                                                        ELSE
                                                            BEGIN
                                                               SELECT FIRST 1 ""position"" 
                                                                FROM (
                                                                    SELECT FIRST (:positionId) * FROM ""ViewTree"" 
                                                                    WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                                    ORDER BY ""position"") AS ""a""
                                                                ORDER BY ""position"" DESC
                                                                INTO :positionId;
                                                            END

	                                                    
                                                IF(:parentFolderId IS NULL) THEN
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId;
                                                END
                                                ELSE
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId;
                                                END
	
	                                                    --set new parent folder and new position
                                                        UPDATE  ""ViewTree""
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
                                                    FROM ""ViewTree""
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition
                                                    FOR UPDATE
                                                    INTO :positionId;

                                                    UPDATE ""ViewTree""
                                                    SET ""position"" = ""position"" - 1
	                                                WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition;	
                                                        END
                                                    END";
        /// <summary>
        /// Moves folder folderId to the end of parentFolderId (MAX+1, or 1 if the parent is empty)
        /// and then closes the gap in the old parent. The old siblings at or after the old position
        /// shift down by one, so old positions 1, 2, 3 with the folder at 1 become 1 and 2. Unlike
        /// UpdateFolder, no target slot is taken, and the block does not compare the old and new
        /// parent first.
        /// </summary>
        public static string UpdateParentFolderId = @" EXECUTE block( 
                                                        parentFolderId INT = @parentFolderId,
                                                        folderId int = @folderId
                                                        )
                                                        AS
                                                        DECLARE currentParentFolder INT;
                                                        DECLARE currentPosition INT;
                                                        DECLARE temp INT;
                                                        BEGIN
                                                            SELECT 
                                                                    ""parent_folder_id"",
							                                                              ""position""
							                                                              FROM ""ViewTree""
							                                                              WHERE ""folder_id"" = :folderId
                                                                    INTO :currentParentFolder, :currentPosition;
                                                       	
                                                        --set new parent folder and new position
                                                        UPDATE  ""ViewTree""
                                                        SET
		                                                    ""parent_folder_id"" = :parentFolderId,
                                                        ""position"" = COALESCE(
                                                      (SELECT MAX(""position"")+1 FROM ""ViewTree"" WHERE ""parent_folder_id"" = :parentFolderId OR (""parent_folder_id"" IS NULL AND :parentFolderId IS NULL)),1)
                                                        WHERE ""folder_id"" = :folderId; 
		                                                 
	                                                    --update old folder
                                                        
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition
                                                    FOR UPDATE
                                                    INTO :temp;

                                                    UPDATE ""ViewTree""
                                                    SET ""position"" = ""position"" - 1
	                                                WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition;	
                                                      
                                                        END;";

        public static string CheckFolderName = @"SELECT FIRST 1 1 FROM ""ViewTree"" 
                                                    WHERE ""folder_id"" IS NOT NULL 
                                                    AND (""parent_folder_id"" = @parentFolderId OR (""parent_folder_id"" IS NULL AND @parentFolderId IS NULL))
                                                    AND ""name"" = @name ";
        /// <summary>
        /// Same duplicate test as CheckFolderName, but among view nodes (view_id not NULL) under
        /// the parent, so a folder and a view may share a name.
        /// </summary>
        public static string CheckViewName = @"SELECT FIRST 1 1 FROM ""ViewTree"" 
                                                    WHERE ""view_id"" IS NOT NULL 
                                                    AND (""parent_folder_id"" = @parentFolderId OR (""parent_folder_id"" IS NULL AND @parentFolderId IS NULL))
                                                    AND ""name"" = @name";

    }
}
