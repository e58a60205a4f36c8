/*
 * Records and reads firmware-package state in the FirmwareServerAgentInfo table. A package row is
 * created by InsertPackageId, its extraction flag is set by the upsert, server details are filled
 * by UpdateServerAgentInfo, read back by GetStartServerAgentInfo, and deleted by file path in
 * RemovePackageInfo. Each call opens and disposes its own controller, takes SQL from the dialect
 * provider chosen in the constructor and takes parameters from QueryParameters2. Only
 * InsertPackageId adds a lock and maps insert errors to false.
 */
using System.Data;
using System.Data.SqlClient;
using AccountQueries;
using FirebirdSql.Data.FirebirdClient;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.FirmwareUpgrade.Query;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.DataAccess.Data.FirmwareUpgrade;

public class FirmwareUpgradeDataAccess : BaseDataAccess, IFirmwareUpgradeDataAccess
{
    private readonly QueryProvider _queryProvider;

    /// <summary>
    /// Because it is static, this serialises check-and-insert across every instance in this
    /// process, but not across processes.
    /// </summary>
    private static readonly object _sync = new object();

    protected ILogger<FirmwareUpgradeDataAccess> _logger => _lazyLogger.Value;
    /// <summary>
    /// Resolved from the IoC container on the first log call, not at construction.
    /// </summary>
    protected readonly Lazy<ILogger<FirmwareUpgradeDataAccess>> _lazyLogger = IoC.Instance().GetLazy<ILogger<FirmwareUpgradeDataAccess>>();

    public FirmwareUpgradeDataAccess()
    {
        _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider,
            MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
    }

    public StartServerAgentInfo GetStartServerAgentInfo(string packageId)
    {
        StartServerAgentInfo agentInfo;
        using (var dbController = DatabaseFactory
                   .CreateController(Settings, ConnectionString))
        {
            var parameters = QueryParameters2.CreatePackageIdParameters(dbController, packageId);

            // Null when no row exists for packageId.
            agentInfo = dbController.Select(_queryProvider.GetStartServerAgentInfo,
                parameters, AgentInfoReaders.ReadStartServerAgentInfo);
        }

        return agentInfo;
    }

    public bool InsertOrUpdateExtractFirmwarePackageFlag(string packageId, bool isExtracted)
    {
        var updateResult = true;
        using (var dbController = DatabaseFactory
                   .CreateController(Settings, ConnectionString))
        {
            var parameters = QueryParameters2.CreateExtractFlagParameters(dbController, packageId, isExtracted);

            // Insert (if not exists) or update row
            var resultRows = dbController.ExecuteNonQuery(_queryProvider.InsertOrUpdateExtractFirmwarePackageFlag,
                parameters);

            // True only when the controller reports exactly one affected row.
            updateResult &= resultRows == 1;
        }

        return updateResult;
    }

    public bool UpdateServerAgentInfo(string packageId, ServerAgentInfo agentInfo)
    {
        var result = true;
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = QueryParameters2.CreateAgentInfoParameters(dbController, packageId, agentInfo);

            var resultRows = dbController
                .ExecuteNonQuery(_queryProvider.UpdateServerAgentInfo, parameters);

            // Zero affected rows, such as when no row exists yet for packageId, gives false,
            // because this statement only updates and never inserts.
            result &= resultRows == 1;
        }

        return result;
    }

    /// <inheritdoc  />
    public bool InsertPackageId(string packageId)
    {
        _logger.LogDebug($"InsertPackageId(): ID = [{packageId}]");

        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = QueryParameters2.CreatePackageIdParameters(dbController, packageId);

            try
            {
                // This check outside the lock avoids contending for it when the package is already
                // known.
                if (dbController.Select(_queryProvider.SelectPackageId, parameters, AgentInfoReaders.ReadPackageIdExists))
                {
                    _logger.LogDebug($"InsertPackageId(): The package ID is not inserted: already exists");
                    return false;
                }

                lock (_sync)
                {
                    _logger.LogDebug($"InsertPackageId(): Try to insert the package ID");

                    // Checked again under the lock, since another thread may have inserted between
                    // the first check and taking the lock.
                    if (dbController.Select(_queryProvider.SelectPackageId, parameters, AgentInfoReaders.ReadPackageIdExists))
                    {
                        _logger.LogDebug($"InsertPackageId(): The package ID has been already inserted");
                        return false;
                    }

                    dbController.ExecuteNonQuery(_queryProvider.InsertPackageId, parameters);

                    _logger.LogDebug($"InsertPackageId(): The package ID is inserted");
                }
            }
            catch (SqlException e)
            {
                //restrict violation code = 2627
                if (e.Number == 2627)
                {
                    // SQL Server error 2627 is a unique or primary key violation, meaning the row
                    // was inserted elsewhere, for example by another process; it counts as already
                    // present.
                    return false;
                }
                else
                {
                    throw;
                }
            }
            catch (FbException e)
            {
                // This Firebird error code is handled the same way: it reports false, and any
                // other error propagates.
                if (e.ErrorCode == 335544665)
                {
                    return false;
                }
                else
                {
                    throw;
                }
            }
        }

        // Reached only after the insert ran without error.
        return true;
    }

    /// <inheritdoc  />
    public void RemovePackageInformation(string packagePath)
    {
        using (var dbController = DatabaseFactory
                   .CreateController(Settings, ConnectionString))
        {
            var parameters = QueryParameters2.CreateFilePathParameters(dbController, packagePath);

            dbController.ExecuteNonQuery(_queryProvider.RemovePackageInfo, parameters);
        }
    }
}
