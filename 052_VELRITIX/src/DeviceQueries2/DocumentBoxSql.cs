/*
 * Holds the SQL text for storing, reading, updating and deleting a device's document boxes, its
 * domain names, its box quota record, the documents kept in each box and entries in file storage,
 * as constants that callers run with named parameters such as @deviceId. Every statement except
 * the file storage delete is scoped to one device through @deviceId. Box documents are further
 * keyed by box number and box type, the same pair that, with the device, identifies a row in
 * DocumentBoxes. The one method reuses the device box query as a prefix and appends a filter, so
 * that query ends without a semicolon.
 */
namespace DeviceQueries2
{
    using System.Text;
    using VELRITIX.Utility.DomainModel.DocumentBox;

    /// <summary>
    /// SQL statements for document boxes.
    /// </summary>
    internal static class DocumentBoxSql
    {
        /// <summary>
        /// The remove all document boxes.
        /// </summary>
        public const string DeleteDocumentBoxesSql =
            """
            DELETE FROM "DocumentBoxes"
            WHERE "device_id" = @deviceId;
            """;

        /// <summary>
        /// The remove all device domains.
        /// </summary>
        public const string DeleteDeviceDomainsSql =
            """
            DELETE FROM "DeviceDomains"
            WHERE "device_id" = @deviceId;
            """;

        /// <summary>
        /// The add device domain.
        /// </summary>
        public const string InsertDeviceDomainSql = """
                                                   INSERT INTO "DeviceDomains"
                                                   ("device_id", "name")
                                                   VALUES
                                                   (@deviceId, @name);
                                                   """;

        /// <summary>
        /// The add document box.
        /// </summary>
        public const string InsertDocumentBoxSql = """
                                                  INSERT INTO "DocumentBoxes"
                                                  (
                                                      "device_id",
                                                  	"number",
                                                  	"type",
                                                  	"is_password_required",
                                                  	"owner",
                                                  	"authenticate_mode",
                                                  	"domain",
                                                  	"capacity",
                                                  	"used_space",
                                                  	"lifetime",
                                                  	"is_shared",
                                                  	"is_overwritable",
                                                  	"sub_address",
                                                  	"files_number",
                                                  	"to_be_deleted_after_print",
                                                      "to_be_deleted_after_send",
                                                      "name",
                                                      "password",
                                                      "doc_resolution",
                                                      "doc_color",
                                                      "storing_size",
                                                      "doc_type",
                                                      "upload_date"
                                                  )
                                                  VALUES
                                                  (
                                                      @deviceId,
                                                      @number,
                                                      @type,
                                                      @isPasswordRequired,
                                                      @owner,
                                                      @authenticateMode,
                                                      @domain,
                                                      @capacity,
                                                      @usedSpace,
                                                      @lifetime,
                                                      @isShared,
                                                      @isOverwritable,
                                                      @subAddress,
                                                      @filesNumber,
                                                      @toBeDeletedAfterPrint,
                                                      @toBeDeletedAfterSend,
                                                      @name,
                                                      @password,
                                                      @documentResolution,
                                                      @documentColor,
                                                      @storingSize,
                                                      @documentType,
                                                      @uploadDate
                                                  );
                                                  """;

        /// <summary>
        /// The add device document box information.
        /// </summary>
        public const string InsertDeviceBoxInfoSql =
            """
            INSERT INTO "DeviceDocumentBoxInfos"
            ("device_id", "box_max_quota")
            VALUES
            (@deviceId, @boxMaxQuota);
            """;

        /// <summary>
        /// The get stored document boxes.
        /// </summary>
        public const string SelectBoxSummariesSql =
            """
                SELECT
                    "device_id" AS "DeviceId",
                    "number" AS "Number",
                    "name" AS "Name",
                    "owner" AS "Owner",
                    "is_password_required" AS "IsPasswordRequired",
                    "used_space" AS "UsedSpace",
                    "files_number" AS "FilesNumber"    
                FROM "DocumentBoxes"
                WHERE "device_id" = @deviceId AND 
                      "type" = @type;
                """;

        /// <summary>
        /// The get device document boxes.
        /// </summary>
        public const string SelectDocumentBoxesSql =
            """
            SELECT
                "device_id" AS "DeviceId",
                "number" AS "Number",
                "type" AS "Type",
                "is_password_required" AS "IsPasswordRequired",
                "owner" AS "Owner",
                "authenticate_mode" AS "AuthenticateMode",
                "domain" AS "Domain",
                "capacity" AS "Capacity",
                "used_space" AS "UsedSpace",
                "lifetime" AS "Lifetime",
                "is_shared" AS "IsShared",
                "is_overwritable" AS "IsOverwritable",
                "sub_address" AS "SubAddress",
                "files_number" AS "FilesNumber",
                "to_be_deleted_after_print" AS "ToBeDeletedAfterPrint",
                "to_be_deleted_after_send" AS "ToBeDeletedAfterSend",
                "name" AS "Name",
                "password" AS "Password",
                "doc_resolution" AS "DocumentResolution",
                "doc_color" AS "DocumentColor",
                "storing_size" AS "StoringSize",
                "doc_type" AS "DocumentType",
                "upload_date" AS "UploadDate"
            FROM "DocumentBoxes"
            WHERE "device_id" = @deviceId
            """;

        /// <summary>
        /// The get device domains.
        /// </summary>
        public const string SelectDeviceDomainsSql =
            """
            SELECT "name" AS "Domain"
            FROM "DeviceDomains"
            WHERE "device_id" = @deviceId;
            """;

        /// <summary>
        /// The remove all device document box information.
        /// </summary>
        public const string DeleteDeviceBoxInfoSql =
            """
            DELETE FROM "DeviceDocumentBoxInfos"
            WHERE "device_id" = @deviceId;
            """;

        /// <summary>
        /// The update document box.
        /// </summary>
        public const string UpdateDocumentBoxSql =
            """
            UPDATE "DocumentBoxes"
            SET
                "is_password_required" = @isPasswordRequired,
                "owner" = @owner,
                "authenticate_mode" = @authenticateMode,
                "domain" = @domain,
                "capacity" = @capacity,
                "used_space" = @usedSpace,
                "lifetime" = @lifetime,
                "is_shared" = @isShared,
                "is_overwritable" = @isOverwritable,
                "sub_address" = @subAddress,
                "files_number" = @filesNumber,
                "to_be_deleted_after_print" = @toBeDeletedAfterPrint,
                "to_be_deleted_after_send" = @toBeDeletedAfterSend,
                "name" = @name,
                "password" = @password,
                "doc_resolution" = @documentResolution,
                "doc_color" = @documentColor,
                "storing_size" = @storingSize,
                "doc_type" = @documentType,
                "upload_date" = @uploadDate
            WHERE
                "device_id" = @deviceId AND
                "number" = @number AND
                "type" = @type;
            """;

        public static string BuildLockedBoxesFilter(LockedDocumentBox[] documentBoxes)
        {
            // Collects the per-box conditions as separate lines, joined by OR, before they are
            // wrapped into the final statement.
            var conditions = new StringBuilder();
            // The loop index is only used as a parameter suffix, so placeholder names stay unique
            // across boxes. For example, three boxes produce @number0, @type0, @number1, @type1,
            // @number2 and @type2.
            for (var i = 0; i < documentBoxes.Length; i++)
            {
                // Each number and type pair is parenthesized so that its AND is grouped before the
                // OR that joins it to the next pair. For the first box this writes (\"number\" =
                // @number0 AND \"type\" = @type0) followed by a newline.
                _ = conditions.AppendLine(
                    $"(\"number\" = @number{i} AND \"type\" = @type{i})");
                // The separator is written only between pairs, never after the last, so the chain
                // never ends in a dangling OR. With three boxes, indices 0 and 1 get an OR after
                // them and index 2 does not; a single box gets none.
                if (i < documentBoxes.Length - 1)
                {
                    // AppendLine puts OR on its own line, using the platform newline, between two
                    // pair lines.
                    _ = conditions.AppendLine("OR");
                }
            }

            // The prefix ends with WHERE "device_id" = @deviceId and no semicolon, so AND can be
            // appended directly. The conditions are wrapped in parentheses because AND binds
            // tighter than OR. Without them, a second pair would match boxes of any device. For
            // two boxes the tail reads AND ((number0 and type0) OR (number1 and type1)) followed
            // by a newline, then );. An empty array leaves only AND (), since the builder stays
            // empty.
            return $"{SelectDocumentBoxesSql} AND ({conditions});";
        }

        /// <summary>
        /// The remove all document box documents.
        /// </summary>
        public const string DeleteBoxDocumentsSql = """
                                                                 DELETE FROM "DocumentBoxDocuments"
                                                                 WHERE "device_id" = @deviceId
                                                                   AND "box_number" = @boxNumber
                                                                   AND "box_type" = @boxType;
                                                                 """;

        /// <summary>
        /// The add document box document.
        /// </summary>
        public const string InsertBoxDocumentSql = """
                                                          INSERT INTO "DocumentBoxDocuments"
                                                          (
                                                              "device_id",
                                                              "box_number",
                                                              "box_type",
                                                              "document_name",
                                                              "document_created",
                                                              "page_count",
                                                              "page_size",
                                                              "color",
                                                              "resolution",
                                                              "data_size",
                                                              "document_type",
                                                              "file_path"
                                                          )
                                                          VALUES
                                                          (
                                                              @deviceId,
                                                              @boxNumber,
                                                              @boxType,
                                                              @documentName,
                                                              @documentCreated,
                                                              @pageCount,
                                                              @pageSize,
                                                              @color,
                                                              @resolution,
                                                              @dataSize,
                                                              @documentType,
                                                              @filePath
                                                          );
                                                          """;

        /// <summary>
        /// The get stored documents.
        /// </summary>
        public const string SelectBoxDocumentsSql =
            """
                        SELECT
                            "document_id"      AS "DocumentId",
                            "device_id"        AS "DeviceId",
                            "box_number"       AS "BoxNumber",
                            "box_type"         AS "BoxType",
                            "document_name"    AS "DocumentName",
                            "document_created" AS "DocumentCreated",
                            "page_count"       AS "PageCount",
                            "page_size"        AS "PageSize",
                            "color"            AS "Color",
                            "resolution"       AS "Resolution",
                            "data_size"        AS "DataSize",
                            "document_type"    AS "DocumentType",
                            "file_path"        AS "FilePath"
                        FROM "DocumentBoxDocuments"
                        WHERE "device_id" = @deviceId
                          AND "box_number" = @boxNumber
                          AND "box_type" = @boxType
                        ORDER BY "document_name";
                        """;

        /// <summary>
        /// The change document name.
        /// </summary>
        public const string UpdateBoxDocumentNameSql =
            """
                        UPDATE "DocumentBoxDocuments"
                        SET "document_name" = @documentName
                        WHERE "device_id" = @deviceId AND "document_id" = @documentId;
            """;

        /// <summary>
        /// The remove files from storage.
        /// </summary>
        public const string DeleteStoredFilesSql =
            """
                        DELETE FROM "FileStorage"
                        WHERE "unique_file_id" IN (@unique_file_ids)
            """;
    }
}
