/*
 * Builds the parameter arrays for the firmware-upgrade statements, one method per statement shape,
 * each created through the given controller. The names must match the @ placeholders in both the
 * MS SQL and the Firebird query texts, for example "extractionStarted" for @extractionStarted and
 * "server_url" for @server_url. Renaming only one side breaks the binding.
 */
using System.Data;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.DataAccess.DbController.Controller;

namespace AccountQueries;

internal static class QueryParameters2
{
    internal static IDbDataParameter[] CreatePackageIdParameters(IDbController dbController, string packageId) =>
        new[]
        {
            dbController.CreateParameter("packageId", packageId)
        };

    internal static IDbDataParameter[] CreateExtractFlagParameters(IDbController dbController,
        string packageId, bool isExtracted) =>
        new[]
        {
            dbController.CreateParameter("packageId", packageId),
            dbController.CreateParameter("extractionStarted", isExtracted),
        };

    /// <summary>
    /// ServerType is passed as the enum value itself, and ReadStartServerAgentInfo reads it back
    /// with GetEnum.
    /// </summary>
    internal static IDbDataParameter[] CreateAgentInfoParameters(IDbController dbController, string packageId,
        ServerAgentInfo agentInfo) =>
        new[]
        {
            dbController.CreateParameter("packageId", packageId),
            dbController.CreateParameter("server_url", agentInfo.ServerUrl),
            dbController.CreateParameter("file_path", agentInfo.FilePath),
            dbController.CreateParameter("server_subnet", agentInfo.ServerSubnet),
            dbController.CreateParameter("server_type", agentInfo.ServerType)
        };

    /// <summary>
    /// The package path is bound as "filePath" for RemovePackageInfo, which deletes every row whose
    /// file_path equals it.
    /// </summary>
    internal static IDbDataParameter[] CreateFilePathParameters(IDbController dbController, string packagePath) =>
        new[]
        {
            dbController.CreateParameter("filePath", packagePath)
        };
}
