/*
 * Builds the parameter array for dashboard queries filtered by a start date, binding the value
 * under the name fromDate through the given controller.
 */
using System;
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;

namespace DeviceQueries2
{
    internal sealed class DashboardParameterFactory
    {
        internal static IDbDataParameter[] CreateFromDateParameters(IDbController dbController, DateTime fromDate)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("fromDate", fromDate),
            };
        }
    }
}
