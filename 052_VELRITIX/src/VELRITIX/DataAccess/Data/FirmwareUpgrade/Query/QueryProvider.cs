/*
 * Declares the six SQL texts every database dialect must supply; FirmwareUpgradeDataAccess reads
 * them through whichever implementation the factory chose.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.FirmwareUpgrade.Query;

public abstract class QueryProvider : IQueryProviderType
{
    public abstract string GetStartServerAgentInfo { get; }

    public abstract string InsertOrUpdateExtractFirmwarePackageFlag { get; }
    public abstract string UpdateServerAgentInfo { get; }
    public abstract string SelectPackageId { get; }
    public abstract string InsertPackageId { get; }
    public abstract string RemovePackageInfo { get; }
}
