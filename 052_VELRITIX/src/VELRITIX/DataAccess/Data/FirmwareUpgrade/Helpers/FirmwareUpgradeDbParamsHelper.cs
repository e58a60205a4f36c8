/*
 * Builds the parameter arrays for the firmware-package queries. Each parameter name must match a
 * placeholder in the query text: packageId, extractionStarted, server_url, file_path,
 * server_subnet, server_type and filePath. Renaming either side breaks the binding.
 */
using System.Data;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.DataAccess.DbController.Controller;

namespace VELRITIX.DataAccess.Data.FirmwareUpgrade.Helpers
{
    internal static class FirmwareUpgradeDbParamsHelper
    {
        internal static IDbDataParameter[] CreatePackageIdParams(
            IDbController dbController,
            string packageId)
        {
            // nameof(packageId) yields "packageId", which matches @packageId in the select and
            // upsert queries.
            return new[]
            {
                dbController.CreateParameter(nameof(packageId), packageId)
            };
        }

        internal static IDbDataParameter[] CreatePackageIdAndExtractParams(
            IDbController dbController,
            string packageId,
            bool extract)
        {
            // The flag is bound as "extractionStarted" to fill @extractionStarted in both the SQL
            // Server and Firebird upserts.
            return new[]
            {
                dbController.CreateParameter(nameof(packageId), packageId),
                dbController.CreateParameter("extractionStarted", extract)
            };
        }

        internal static IDbDataParameter[] CreateUpdateServerAgentInfo(
            IDbController dbController,
            string packageId,
            ServerAgentInfo extract)
        {
            // These five names match the placeholders of UpdateServerAgentInfo. The ServerType
            // enum value is handed to CreateParameter as is.
            return new[]
            {
                dbController.CreateParameter(nameof(packageId), packageId),
                dbController.CreateParameter("server_url", extract.ServerUrl),
                dbController.CreateParameter("file_path", extract.FilePath),
                dbController.CreateParameter("server_subnet", extract.ServerSubnet),
                dbController.CreateParameter("server_type", extract.ServerType),
            };
        }

        internal static IDbDataParameter[] CreatePackagePathParams(
            IDbController dbController,
            string packagePath)
        {
            // The name is "filePath", not "file_path", because RemovePackageInfo uses @filePath.
            return new[]
            {
                dbController.CreateParameter("filePath", packagePath)
            };
        }
    }
}
