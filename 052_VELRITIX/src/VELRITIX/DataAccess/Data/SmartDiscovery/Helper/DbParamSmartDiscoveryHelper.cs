/*
 * Builds the parameter lists for the smart discovery statements, and adds only the parameters that
 * the chosen statement uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;

namespace VELRITIX.DataAccess.Data.SmartDiscovery.Helper;

public class DbParamSmartDiscoveryHelper
{
	/// <summary>
	/// -1 means "omit". For example, (c, 7, 12) gives taskId, beforeCount and beforeTs, which match
	/// the insert, while (c, 7, -1, 12) gives taskId, afterCount and afterTs, which match the
	/// update. A real count of -1 therefore cannot be stored.
	/// </summary>
	internal static List<IDbDataParameter> CreateTaskParameters(IDbController dbController, int taskId, int beforeCount = -1, int afterCount = -1)
	{
		List<IDbDataParameter> list = new List<IDbDataParameter>();
		list.Add(dbController.CreateParameter("taskId", taskId));
		if (beforeCount != -1)
		{
			list.Add(dbController.CreateParameter("beforeCount", beforeCount));
			// Timestamps are taken as UTC now at the moment the parameters are built.
			list.Add(dbController.CreateParameter("beforeTs", DateTime.UtcNow));
		}
		if (afterCount != -1)
		{
			list.Add(dbController.CreateParameter("afterCount", afterCount));
			list.Add(dbController.CreateParameter("afterTs", DateTime.UtcNow));
		}
		return list;
	}

	internal static List<IDbDataParameter> CreateTimeParameters(IDbController dbController, DateTime timestamp)
	{
		return new List<IDbDataParameter>
		{
			dbController.CreateParameter("timeAfter", timestamp)
		};
	}
}
