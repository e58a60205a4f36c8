/*
 * Maps query results about firmware packages into values. ReadStartServerAgentInfo turns the first
 * row into a StartServerAgentInfo, and ReadPackageIdExists tells whether a row with a non-empty
 * package_id came back. FirmwareUpgradeDataAccess passes both to dbController.Select as reader
 * callbacks.
 */
using System.Data;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.DataAccess.DbController.Extensions;

namespace AccountQueries;

internal class AgentInfoReaders
{
    internal static StartServerAgentInfo ReadStartServerAgentInfo(IDataReader reader)
    {
        // No row means no package record, so the caller gets null rather than an empty object.
        if (!reader.Read()) return null;

        var info = new StartServerAgentInfo
        {
            IsExtractionStarted = reader.GetBoolean(reader.GetOrdinal("is_extraction_started"))
        };

        var serverUrl = reader.GetStringNullable("server_url");
        // A row created only by InsertPackageId or by the extraction-flag upsert has no server_url
        // yet, so ServerAgentInfo stays null until UpdateServerAgentInfo has filled these columns.
        if (!String.IsNullOrEmpty(serverUrl))
        {
            info.ServerAgentInfo = new ServerAgentInfo
            {
                ServerUrl = serverUrl,
                FilePath = reader.GetString(reader.GetOrdinal("file_path")),
                ServerType = reader.GetEnum<ServerType>("server_type"),
                ServerSubnet = reader.GetStringNullable("server_subnet")
            };
        }

        return info;
    }
    
    internal static bool ReadPackageIdExists(IDataReader reader)
    {
        // Only the first row is examined, because the loop body returns on it; an empty result
        // falls through to false.
        while (reader.Read())
        {
            return !string.IsNullOrEmpty(reader.GetString(reader.GetOrdinal("package_id")));
        }
        return false;
    }
}
