/*
 * Declares the six smart discovery SQL texts that each database dialect must supply. The data
 * access class picks one subclass and reads only these properties.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.SmartDiscovery.Query;

public abstract class QueryProvider : IQueryProviderType
{
	public abstract string GetDeviceIps { get; }

	public abstract string AddSmartDiscovery { get; }

	public abstract string DisconnectedDeviceCount { get; }

	public abstract string UnresolvedTaskIds { get; }

	public abstract string UpdateSmartDiscovery { get; }

	public abstract string GetSmartDiscoveryResults { get; }
}
