/*
 * Uses raw string literals with double-quoted identifiers for package lookup, insert and removal.
 */
namespace VELRITIX.DataAccess.Data.FirmwareUpgrade.Query;

internal class QueriesCommon
{
    internal const string SelectPackageId =
        """
        SELECT "package_id"
              FROM "FirmwareServerAgentInfo"
              WHERE "package_id" = @packageId
        """;

    internal const string InsertPackageId =
        """
        INSERT INTO "FirmwareServerAgentInfo"("package_id")
                VALUES (@packageId)
        """;
    
    /// <summary>
    /// Deletes by file path rather than package id, so every row sharing that path is removed.
    /// </summary>
    internal const string RemovePackageInfo =
        """
        DELETE FROM "FirmwareServerAgentInfo"
                WHERE "file_path" = @filePath
        """;
}
