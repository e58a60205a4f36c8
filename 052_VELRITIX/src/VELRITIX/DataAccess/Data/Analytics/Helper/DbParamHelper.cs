/*
 * Adds the two parameters of the processed-alert time-range select to DbParamHelper; the names
 * startTime and endTime must match the placeholders of _selectProcessedAlertsInRange in both query
 * providers.
 */
using VELRITIX.DataAccess.Data.Analytics.Model;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.Utility.DomainModel.Analytics;

namespace VELRITIX.DataAccess.Data.Analytics.Helper
{
    internal partial class DbParamHelper
    {
        internal static IDbDataParameter[] CreateTimeRangeParams(IDbController controller, DateTime startTime, DateTime endTime)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("startTime", startTime),
                controller.CreateParameter("endTime", endTime),
            };
        }
    }
}
