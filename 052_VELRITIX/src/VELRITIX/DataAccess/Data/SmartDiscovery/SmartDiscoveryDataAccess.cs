/*
 * Records and reads smart discovery history and device data. The constructor picks the SQL Server
 * or Firebird query provider once from the settings. Each method opens its own controller, runs
 * one statement with parameters from the helper, maps rows through the converter, and disposes the
 * controller before returning. A run is recorded with AddSmartDiscoveryEntry (task id and before
 * count), then completed with UpdateSmartDisoveryEntry (same id and after count). Between the two
 * calls, GetUnresolvedTaskIds lists the task; after the update, GetSmartDiscoveryResults can
 * return it.
 */
using System;
using System.Collections.Generic;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.SmartDiscovery.Converter;
using VELRITIX.DataAccess.Data.SmartDiscovery.Helper;
using VELRITIX.DataAccess.Data.SmartDiscovery.Models;
using VELRITIX.DataAccess.Data.SmartDiscovery.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;

namespace VELRITIX.DataAccess.Data.SmartDiscovery;

public class SmartDiscoveryDataAccess : BaseDataAccess, ISmartDiscoveryDataAccess
{
	private readonly QueryProvider queryProvider;

	public SmartDiscoveryDataAccess()
	{
		// The provider is chosen from base.Settings and kept for the life of this instance.
		queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(base.Settings);
	}

	public void AddSmartDiscoveryEntry(int taskId, int deviceCount)
	{
		using IDbController dbController = DatabaseFactory.CreateController(base.Settings, base.ConnectionString);
		// deviceCount is passed as beforeCount, so the parameters are taskId, beforeCount and
		// beforeTs, matching the insert.
		dbController.ExecuteNonQuery(queryProvider.AddSmartDiscovery, DbParamSmartDiscoveryHelper.CreateTaskParameters(dbController, taskId, deviceCount).ToArray());
	}

	public IEnumerable<DeviceIpInfo> GetDeviceIps()
	{
		IEnumerable<DeviceIpInfo> result = null;
		using (IDbController dbController = DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
		{
			// ReadDeviceIpList builds the complete list, so the result stays usable after the
			// controller is disposed.
			result = dbController.Select(queryProvider.GetDeviceIps, SmartDiscoveryConverter.ReadDeviceIpList);
		}
		return result;
	}

	public int GetDisconnectedDeviceCount()
	{
		using IDbController dbController = DatabaseFactory.CreateController(base.Settings, base.ConnectionString);
		// Returns -1 when the query yields no row.
		return dbController.Select(queryProvider.DisconnectedDeviceCount, SmartDiscoveryConverter.ReadDisconnectedCount);
	}

	public IEnumerable<int> GetUnresolvedTaskIds()
	{
		using IDbController dbController = DatabaseFactory.CreateController(base.Settings, base.ConnectionString);
		return dbController.Select(queryProvider.UnresolvedTaskIds, SmartDiscoveryConverter.ReadUnresolvedTaskIds);
	}

	public void UpdateSmartDisoveryEntry(int taskId, int deviceCount)
	{
		using IDbController dbController = DatabaseFactory.CreateController(base.Settings, base.ConnectionString);
		// A beforeCount of -1 skips the before parameters, so only taskId, afterCount and afterTs
		// are sent, matching the update.
		dbController.ExecuteNonQuery(queryProvider.UpdateSmartDiscovery, DbParamSmartDiscoveryHelper.CreateTaskParameters(dbController, taskId, -1, deviceCount).ToArray());
	}

	public IEnumerable<SmartDiscoveryJobInfo> GetSmartDiscoveryResults(DateTime? timestamp)
	{
		using IDbController dbController = DatabaseFactory.CreateController(base.Settings, base.ConnectionString);
		// A null timestamp throws InvalidOperationException at .Value. Only runs whose before_ts
		// is later than the timestamp are returned.
		return dbController.Select(queryProvider.GetSmartDiscoveryResults, DbParamSmartDiscoveryHelper.CreateTimeParameters(dbController, timestamp.Value).ToArray(), SmartDiscoveryConverter.ReadJobInfoList);
	}
}
