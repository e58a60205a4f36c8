/*
 * Supplies Firebird SQL for the firmware-package statements, quoting table and column names with
 * double quotes.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.FirmwareUpgrade.Query;

public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
{
    public override string GetStartServerAgentInfo =>
        @"SELECT * FROM ""FirmwareServerAgentInfo"" WHERE ""package_id"" = @packageId";

    /// <summary>
    /// UPDATE OR INSERT with MATCHING updates the row with this package_id if it exists and inserts
    /// one otherwise, in a single statement.
    /// </summary>
    public override string InsertOrUpdateExtractFirmwarePackageFlag => @"
            UPDATE OR INSERT INTO ""FirmwareServerAgentInfo""(""package_id"", ""is_extraction_started"")
            VALUES (@packageId, @extractionStarted)
            MATCHING (""package_id"")";

    public override string UpdateServerAgentInfo => @"UPDATE ""FirmwareServerAgentInfo"" 
                SET ""server_url"" = @server_url,
                    ""file_path"" = @file_path,
                    ""server_subnet"" = @server_subnet,
                    ""server_type"" = @server_type
                WHERE ""package_id"" = @packageId";

    public override string SelectPackageId => @"SELECT ""package_id""
              FROM ""FirmwareServerAgentInfo""
              WHERE ""package_id"" = @packageId";

    public override string InsertPackageId => @"INSERT INTO ""FirmwareServerAgentInfo""(""package_id"")
                VALUES (@packageId)";

    /// <summary>
    /// Deletes by file_path, not by package id, so every row with that path is removed.
    /// </summary>
    public override string RemovePackageInfo => @"DELETE FROM ""FirmwareServerAgentInfo""
                WHERE ""file_path"" = @filePath";
}
