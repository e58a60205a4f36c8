/*
 * Firebird text for the firmware server-agent table, matching the SQL Server queries name for
 * name, using double-quoted identifiers.
 */
namespace VELRITIX.DataAccess.Data.FirmwareUpgrade.Query
{
    internal class QueriesFirebird
    {
        internal const string GetStartServerAgentInfo = "SELECT * FROM \"FirmwareServerAgentInfo\" WHERE \"package_id\" = @packageId";

        /// <summary>
        /// A single UPDATE OR INSERT matched on package_id either sets the flag on the existing row
        /// or creates a row with it. This replaces the SQL Server update-then-insert pair.
        /// </summary>
        internal const string InsertOrUpdateExtractFirmwarePackageFlag = @"
            UPDATE OR INSERT INTO ""FirmwareServerAgentInfo""(""package_id"", ""is_extraction_started"")
            VALUES (@packageId, @extractionStarted)
            MATCHING (""package_id"")";

        /// <summary>
        /// Like the SQL Server form, this changes only an existing row and creates none.
        /// </summary>
        internal const string UpdateServerAgentInfo = @"UPDATE ""FirmwareServerAgentInfo"" 
                SET ""server_url"" = @server_url,
                    ""file_path"" = @file_path,
                    ""server_subnet"" = @server_subnet,
                    ""server_type"" = @server_type
                WHERE ""package_id"" = @packageId";
    }
}
