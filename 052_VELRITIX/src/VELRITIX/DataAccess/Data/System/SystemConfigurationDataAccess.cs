/*
 * Extends the shared system configuration data access with an auto re-enrollment check. The
 * parameterless constructor takes the database settings and connection string from the connection
 * string providers.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace VELRITIX.DataAccess.Data.SystemConfiguration;

public class SystemConfigurationDataAccess : OBROVIK.DataAccess.Data.System.SystemConfigurationDataAccess, ISystemConfigurationDataAccess
{
	public SystemConfigurationDataAccess()
		: this(OBROVIK.DataAccess.DbController.ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString())
	{
	}

	public SystemConfigurationDataAccess(DatabaseSettings dbSettings, string connectionString)
		: base(dbSettings, connectionString)
	{
	}

	public bool IsAutoReEnrollmentEnabled()
	{
		// Falls back to the default SCEP settings when nothing is stored under "scepSettings".
		return (GetValue<ScepSettings>("scepSettings") ?? ScepSettings.GetDefaulSettings()).EnableAutoRenew;
	}
}
