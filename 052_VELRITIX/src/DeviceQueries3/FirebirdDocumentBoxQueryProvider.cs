/*
 * Supplies Firebird SQL text for document-box storage: boxes keyed by device, number and type, the
 * documents inside each box, per-device domain names and a per-device box quota row.
 * FirebirdQueryProvider2 overrides each text-returning member of DocumentBoxQueryProvider with a
 * fixed string. It builds the two lock-related statements per call, one through the static
 * FirebirdDocumentBoxQueries below and one through DocumentBoxSql. Every statement uses @-named
 * parameters that the caller must bind, and limits rows with Firebird's FIRST 1 and FOR UPDATE
 * WITH LOCK forms.
 */
using AccountQueries;
using DeviceQueries2;
using VELRITIX.Utility.DomainModel.DocumentBox;
using OBROVIK.DataAccess.DbController.Abstract;
using System.Text;

namespace DeviceQueries3
{

/// <summary>
/// Every table and column name is double-quoted, which in Firebird makes it case-sensitive, so the
/// exact casing here must match the table definitions.
/// </summary>
internal class FirebirdQueryProvider2 :
    DocumentBoxQueryProvider,
    IFirebirdQueryProviderType
{
    /// <summary>
    /// Removes only the device's rows in DocumentBoxes; box documents and the quota row are cleared
    /// separately by DeleteBoxDocumentsSql and DeleteDeviceBoxInfoSql.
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
    /// Writes the row that SelectBoxMaxQuotaSql reads back; nothing here stops a second row for the
    /// same device, and the read returns only one row either way.
    /// </summary>
    public override string InsertDeviceBoxInfoSql() =>
    """

    INSERT INTO "DeviceDocumentBoxInfos"
    ("device_id", "box_max_quota")
    VALUES
    (@deviceId, @boxMaxQuota);
    """;

    /// <summary>
    /// Returns a reduced column set for listing the boxes of one type; the type column is not
    /// returned because the filter already fixes it.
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
    /// After this runs, SelectBoxMaxQuotaSql finds no row for the device until
    /// InsertDeviceBoxInfoSql writes one again.
    /// </summary>
    public override string DeleteDeviceBoxInfoSql() =>
    """

    DELETE FROM "DeviceDocumentBoxInfos"
    WHERE "device_id" = @deviceId;
    """;

    /// <summary>
    /// Only non-key columns are set; device_id, number and type appear solely in WHERE, so this
    /// cannot renumber or retype a box, and a key with no matching row updates zero rows without an
    /// error.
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
    /// FIRST 1 with no ORDER BY yields at most one row, and if several rows exist for the device,
    /// which one comes back is not fixed. FirebirdDocumentBoxQueries.SelectBoxMaxQuotaSql holds the
    /// same text as a separate literal, so editing one leaves the other unchanged.
    /// </summary>
    public override string SelectBoxMaxQuotaSql() =>
    """

    SELECT FIRST 1 "box_max_quota" AS "BoxMaxQuota"
    FROM "DeviceDocumentBoxInfos"
    WHERE "device_id" = @deviceId;
    """;

    /// <summary>
    /// Fetches one box by its full key, with every column aliased to a PascalCase name; a key with
    /// no match gives an empty result rather than an error.
    /// </summary>
    public override string SelectDocumentBoxSql() =>
    """

    SELECT FIRST 1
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
    /// Same column list as SelectDocumentBoxSql but filtered by device alone, so it returns every
    /// box of every type for that device, in no set order.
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
    /// Matches one box's documents by the same device, number and type triple that keys
    /// DocumentBoxes, held here in box_number and box_type.
    /// </summary>
    public override string DeleteBoxDocumentsSql() => """

            DELETE FROM "DocumentBoxDocuments"
            WHERE "device_id" = @deviceId
              AND "box_number" = @boxNumber
              AND "box_type" = @boxType;
""";

    /// <summary>
    /// document_id is not in the column list, yet SelectBoxDocumentsSql returns it and
    /// UpdateBoxDocumentNameSql relies on it to pick a document.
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
    /// Sorts by document_name, so documents come back in the column's collation order, not in
    /// insert order.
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
    /// Matches on device_id and document_id only, so box number and type need not be bound to
    /// rename a document.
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

    public override string GetUpdateLockCountSql(DocumentBox[] lockedDocuments) => FirebirdDocumentBoxQueries.BuildUpdateLockCountSql(lockedDocuments);

    /// <summary>
    /// Delegates to DocumentBoxSql.BuildLockedBoxesFilter, the same builder the SQL Server provider
    /// calls.
    /// </summary>
    public override string GetLockedBoxSql(LockedDocumentBox[] lockedDocumentBoxs) => DocumentBoxSql.BuildLockedBoxesFilter(lockedDocumentBoxs);
}

}

namespace AccountQueries
{

/// <summary>
/// Holds Firebird query constants and builds the locking statement that
/// FirebirdQueryProvider2.GetUpdateLockCountSql returns; it sits in the AccountQueries namespace,
/// which the provider file imports.
/// </summary>
internal static class FirebirdDocumentBoxQueries
{
    /// <summary>
    /// Duplicates the provider's SelectBoxMaxQuotaSql text as a separate constant; changing one
    /// leaves the other as it was.
    /// </summary>
    public const string SelectBoxMaxQuotaSql =
        """

        SELECT FIRST 1 "box_max_quota" AS "BoxMaxQuota"
        FROM "DeviceDocumentBoxInfos"
        WHERE "device_id" = @deviceId;
        """;

    public const string SelectDocumentBoxSql =
    """

    SELECT FIRST 1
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
        // OR is written between neighbouring pairs but not after the last, so the grouped
        // condition never ends with a dangling OR; one box gives a single pair and no OR.
        for (int i = 0; i < lockedDocuments.Length; i++)
        {
            // With $$, single braces stay literal and only {{i}} interpolates, giving @number0,
            // @number1 and so on.
            lockedDocumentsClause.AppendLine(
                $$"""("number" = @number{{i}} AND "type" = @type{{i}})""");

            if (i < lockedDocuments.Length - 1)
            {
                lockedDocumentsClause.AppendLine("OR");
            }
        }

        // The base text ends after the device filter, with no lock clause or semicolon, so each
        // return path can append its own tail.
        const string SelectDocumentBox =
        """

        SELECT "number"
        FROM "DocumentBoxes"
        WHERE "device_id" = @deviceId 
        """;

        // An empty array drops the number and type filter, so every box of the device is locked,
        // not none. WITH LOCK locks each row as it is fetched; it takes no aggregate.
        if (lockedDocuments.Length == 0)
        {
            return $"{SelectDocumentBox} FOR UPDATE WITH LOCK;";
        }

        // The clause keeps the newline from its last AppendLine, so the closing parenthesis lands
        // on a new line; the SQL means the same.
        return
        $"""
        {SelectDocumentBox} AND ({lockedDocumentsClause}) FOR UPDATE WITH LOCK;
        """;

    }
}

}
