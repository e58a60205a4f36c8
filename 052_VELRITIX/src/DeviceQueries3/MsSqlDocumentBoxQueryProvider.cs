/*
 * Supplies SQL Server query text for document-box storage: boxes keyed by device, number and type,
 * their documents, per-device domain names and a per-device box quota row. MsSqlQueryProvider2
 * overrides each text-returning member of DocumentBoxQueryProvider with a fixed string. It builds
 * the two lock-related queries per call, one through MsSqlDocumentBoxQueries in this file and one
 * through DocumentBoxSql. Statements use @-named parameters that the caller binds, limit rows with
 * TOP 1 and lock rows with the UPDLOCK table hint. Names are double-quoted, which SQL Server reads
 * as identifiers while QUOTED_IDENTIFIER is ON.
 */
using DeviceQueries2;
using VELRITIX.Utility.DomainModel.DocumentBox;
using OBROVIK.DataAccess.DbController.Abstract;
using System.Text;

namespace DeviceQueries3
{

/// <summary>
/// Apart from TOP 1 in place of FIRST 1 and the lock statement's text, each string matches the
/// Firebird provider's, so a schema change needs the same edit in both.
/// </summary>
internal class MsSqlQueryProvider2 :
    DocumentBoxQueryProvider,
    IMsSqlQueryProviderType
{
    /// <summary>
    /// Removes only DocumentBoxes rows; documents and the quota row are cleared by
    /// DeleteBoxDocumentsSql and DeleteDeviceBoxInfoSql.
    /// </summary>
    public override string DeleteDocumentBoxesSql() =>
    """

    DELETE FROM "DocumentBoxes"
    WHERE "device_id" = @deviceId;
    """;

    public override string DeleteDeviceDomainsSql() =>
    """

    DELETE FROM "DeviceDomains"
    WHERE "device_id" = @deviceId;
    """;

    public override string InsertDeviceDomainSql() =>
    """

    INSERT INTO "DeviceDomains"
    ("device_id", "name")
    VALUES
    (@deviceId, @name);
    """;

    public override string InsertDocumentBoxSql() =>
    """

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
    /// Writes the row that SelectBoxMaxQuotaSql reads; nothing here stops a second insert for the
    /// same device, and the read returns only one row.
    /// </summary>
    public override string InsertDeviceBoxInfoSql() =>
    """

    INSERT INTO "DeviceDocumentBoxInfos"
    ("device_id", "box_max_quota")
    VALUES
    (@deviceId, @boxMaxQuota);
    """;

    /// <summary>
    /// Returns a subset of columns for one box type; Type is not selected because the filter
    /// already fixes it.
    /// </summary>
    public override string SelectDocumentBoxesByTypeSql() =>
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
    /// The result column is named Domain, not name.
    /// </summary>
    public override string SelectDeviceDomainsSql() =>
    """

    SELECT "name" AS "Domain"
    FROM "DeviceDomains"
    WHERE "device_id" = @deviceId;
    """;

    /// <summary>
    /// After this runs, SelectBoxMaxQuotaSql returns no row for the device until a new quota row is
    /// inserted.
    /// </summary>
    public override string DeleteDeviceBoxInfoSql() =>
    """

    DELETE FROM "DeviceDocumentBoxInfos"
    WHERE "device_id" = @deviceId;
    """;

    /// <summary>
    /// Sets only non-key columns; device_id, number and type sit solely in WHERE, so a box cannot
    /// be renumbered or retyped here, and a key with no match changes zero rows without an error.
    /// </summary>
    public override string UpdateDocumentBoxSql() =>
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

    /// <summary>
    /// TOP 1 without ORDER BY returns at most one row, and which one is unspecified if several
    /// exist. MsSqlDocumentBoxQueries.SelectBoxMaxQuotaSql holds the same text as a separate
    /// literal.
    /// </summary>
    public override string SelectBoxMaxQuotaSql() =>
    """

    SELECT TOP 1 "box_max_quota" AS "BoxMaxQuota"
    FROM "DeviceDocumentBoxInfos"
    WHERE "device_id" = @deviceId;
    """;

    /// <summary>
    /// Fetches one box by its full key, with all columns aliased to PascalCase names; an absent key
    /// yields an empty result.
    /// </summary>
    public override string SelectDocumentBoxSql() =>
    """

    SELECT TOP 1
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
    WHERE
        "device_id" = @deviceId AND
        "number" = @number AND
        "type" = @type;
    """;

    /// <summary>
    /// Same columns as SelectDocumentBoxSql but filtered only by device, so every box of every type
    /// comes back, in no set order.
    /// </summary>
    public override string SelectDocumentBoxesForDeviceSql() =>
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
    /// Deletes every document of one box, matching the box key through box_number and box_type.
    /// </summary>
    public override string DeleteBoxDocumentsSql() => """

            DELETE FROM "DocumentBoxDocuments"
            WHERE "device_id" = @deviceId
              AND "box_number" = @boxNumber
              AND "box_type" = @boxType;
""";

    /// <summary>
    /// document_id is absent from the column list, yet the select and rename statements below
    /// identify documents by it.
    /// </summary>
    public override string InsertBoxDocumentSql() => """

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
    /// Sorts by document_name, so order follows the column's collation rather than insertion.
    /// </summary>
    public override string SelectBoxDocumentsSql() => """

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
    /// Filters by device_id and document_id only, so box number and type need not be bound.
    /// </summary>
    public override string UpdateBoxDocumentNameSql() => """

            UPDATE "DocumentBoxDocuments"
            SET "document_name" = @documentName
            WHERE "device_id" = @deviceId AND "document_id" = @documentId;
""";

    public override string DeleteFileStorageSql() => """

            DELETE FROM "FileStorage"
            WHERE "unique_file_id" IN (@unique_file_ids)
""";

    public override string GetUpdateLockCountSql(DocumentBox[] lockedDocuments) => MsSqlDocumentBoxQueries.BuildUpdateLockCountSql(lockedDocuments);

    /// <summary>
    /// Calls the same DocumentBoxSql builder as the Firebird provider.
    /// </summary>
    public override string GetLockedBoxSql(LockedDocumentBox[] lockedDocumentBoxs) => DocumentBoxSql.BuildLockedBoxesFilter(lockedDocumentBoxs);
}

}

namespace DeviceQueries2
{

/// <summary>
/// Keeps SQL Server query constants and the builder for the locking count query, in the
/// DeviceQueries2 namespace that the provider file imports.
/// </summary>
internal static class MsSqlDocumentBoxQueries
{
    public const string SelectBoxMaxQuotaSql =
        """

        SELECT TOP 1 "box_max_quota" AS "BoxMaxQuota"
        FROM "DeviceDocumentBoxInfos"
        WHERE "device_id" = @deviceId;
        """;

    public const string SelectDocumentBoxSql =
    """

    SELECT TOP 1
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
    WHERE
        "device_id" = @deviceId AND
        "number" = @number AND
        "type" = @type;
    """;

    public static string BuildUpdateLockCountSql(DocumentBox[] lockedDocuments)
    {
        StringBuilder lockedDocumentsClause = new();
        for (int i = 0; i < lockedDocuments.Length; i++)
        {
            // $$ makes {{i}} the interpolation hole, so each parameter name gets its array index
            // appended.
            lockedDocumentsClause.AppendLine(
                $$"""("number" = @number{{i}} AND "type" = @type{{i}})""");

            if (i < lockedDocuments.Length - 1)
            {
                lockedDocumentsClause.AppendLine("OR");
            }
        }

        // WITH (UPDLOCK) takes update locks on the rows read, held to the end of the enclosing
        // transaction, so other writers of those rows wait while COUNT(*) still returns a single
        // integer. The text stops after the device filter so an AND clause can follow.
        const string SelectDocumentBox =
        """

        SELECT COUNT(*)
        FROM "DocumentBoxes" WITH (UPDLOCK) 
        WHERE "device_id" = @deviceId 
        """;

        // An empty array counts, and locks, every box of the device rather than none, and this
        // path returns the base text with no semicolon.
        if (lockedDocuments.Length == 0)
        {
            return SelectDocumentBox;
        }

        // The appended clause ends with AppendLine's newline, so the closing parenthesis and
        // semicolon sit on the next line; the statement's meaning is unchanged.
        return
        $"""
        {SelectDocumentBox} AND ({lockedDocumentsClause});
        """;

    }
}

}
