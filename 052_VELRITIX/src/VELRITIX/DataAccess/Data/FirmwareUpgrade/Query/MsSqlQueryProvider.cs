/*
 * Supplies SQL Server text for the same statements as the Firebird provider. Most statements use
 * bracketed identifiers, while SelectPackageId, InsertPackageId and RemovePackageInfo use double
 * quotes, which SQL Server reads as identifiers when QUOTED_IDENTIFIER is on.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.FirmwareUpgrade.Query;

public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
{
    public override string GetStartServerAgentInfo => "SELECT * FROM [FirmwareServerAgentInfo] WHERE [package_id] = @packageId";

    public override string InsertOrUpdateExtractFirmwarePackageFlag => @"UPDATE [FirmwareServerAgentInfo] 
                SET [is_extraction_started] = @extractionStarted WHERE [package_id] = @packageId
            
            IF @@ROWCOUNT = 0
                INSERT INTO [FirmwareServerAgentInfo]([package_id], [is_extraction_started])
                VALUES (@packageId, @extractionStarted)";

    public override string UpdateServerAgentInfo => @"UPDATE [FirmwareServerAgentInfo] 
                SET [server_url] = @server_url,
                    [file_path] = @file_path,
                    [server_subnet] = @server_subnet,
                    [server_type] = @server_type
                WHERE [package_id] = @packageId";

    public override string SelectPackageId => @"SELECT ""package_id""
              FROM ""FirmwareServerAgentInfo""
              WHERE ""package_id"" = @packageId";

    public override string InsertPackageId => @"INSERT INTO ""FirmwareServerAgentInfo""(""package_id"")
                VALUES (@packageId)";

    public override string RemovePackageInfo => @"DELETE FROM ""FirmwareServerAgentInfo""
                WHERE ""file_path"" = @filePath";
}
