/*
 * Turns firmware-package reader rows into results, reading only the first row in every case.
 * GetServerAgentInfo returns null when there is no row. Otherwise it always sets the extraction
 * flag, and fills the server details only when server_url holds a value. IsPackageExist reports
 * whether the first row has a non-empty package_id.
 */
using System.Data;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.DataAccess.DbController.Extensions;

namespace VELRITIX.DataAccess.Data.FirmwareUpgrade.Converters
{
    internal class FirmwareUpgradeConverter
    {
        internal static StartServerAgentInfo GetServerAgentInfo(IDataReader dataReader)
        {
            // Read is called once, so any rows after the first are ignored.
            if (!dataReader.Read())
            {
                return null;
            }

            var result = new StartServerAgentInfo();
            result.IsExtractionStarted = dataReader.GetBoolean(dataReader.GetOrdinal("is_extraction_started"));

            // An empty or missing server_url leaves ServerAgentInfo unset, and then file_path,
            // server_type and server_subnet are never read.
            var serverAddress = dataReader.GetStringNullable("server_url");
            if (!string.IsNullOrEmpty(serverAddress))
            {
                result.ServerAgentInfo = new ServerAgentInfo();
                result.ServerAgentInfo.ServerUrl = serverAddress;
                result.ServerAgentInfo.FilePath = dataReader.GetString(dataReader.GetOrdinal("file_path"));
                result.ServerAgentInfo.ServerType = dataReader.GetEnum<ServerType>("server_type");
                result.ServerAgentInfo.ServerSubnet = dataReader.GetStringNullable("server_subnet");
            }

            return result;
        }

        internal static bool IsPackageExist(IDataReader dataReader)
        {
            // The loop body returns on its first pass, so it acts as an if. When there are no rows
            // the method falls through to false.
            while (dataReader.Read())
            {
                return !string.IsNullOrEmpty(dataReader.GetString(dataReader.GetOrdinal("package_id")));
            }

            return false;
        }
    }
}
