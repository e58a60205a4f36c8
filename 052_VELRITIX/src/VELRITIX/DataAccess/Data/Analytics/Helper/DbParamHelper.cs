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
    internal class DbParamHelper
    {
        internal static IDbDataParameter[] CreateAnalyticStorageParams(IDbController controller, CreateAnalyticStorageModel storageModel)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("dataModelJson", storageModel.DataModelJson),
                controller.CreateParameter("dataModelType", (int) storageModel.DataModelType),
                controller.CreateParameter("createDate", storageModel.CreateDate),
            };
        }

        internal static IDbDataParameter[] CreateAffinityMaskUpdateParams(IDbController controller, long affinityMask, int storageModelId)
        {
            return new IDbDataParameter[]
           {
                controller.CreateParameter("affinityMask", affinityMask),
                controller.CreateParameter("analyticsStorageModelId", storageModelId),
           };
        }

        internal static IDbDataParameter[] CreateAffinityMaskParams(IDbController controller, long affinityMask)
        {
            return new IDbDataParameter[]
           {
                controller.CreateParameter("affinityMask", affinityMask),
           };
        }

        internal static IDbDataParameter[] CreateTimeRangeParams(IDbController controller, DateTime startTime, DateTime endTime)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("startTime", startTime),
                controller.CreateParameter("endTime", endTime),
            };
        }

        internal static IDbDataParameter[] CreateProcessedAlertParams(IDbController controller, ProcessedAlertModel alert)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("deviceId", alert.DeviceId),
                controller.CreateParameter("decodedAlert", alert.DecodedAlert),
                controller.CreateParameter("detected", alert.Detected),
                controller.CreateParameter("resolved", alert.Resolved),
                controller.CreateParameter("totalPagesDetected", alert.TotalPagesDetected),
                controller.CreateParameter("totalPagesResolved", alert.TotalPagesResolved),
                controller.CreateParameter("sysUpTimeDetected", alert.SysUpTimeDetected),
                controller.CreateParameter("sysUpTimeResolved", alert.SysUpTimeResolved),
                controller.CreateParameter("deviceStatusDetected", alert.DeviceStatusDetected),
                controller.CreateParameter("deviceStatusResolved", alert.DeviceStatusResolved),
                controller.CreateParameter("pollingEntriesCount", alert.PollingEntriesCount),
                controller.CreateParameter("isAdjusted", alert.IsAdjusted),
                controller.CreateParameter("qualityRating", alert.QualityRating),
                controller.CreateParameter("weight", alert.Weight),
            };
        }

        /// <summary>
        /// Builds an IN list from the query text and the ids. Example: for ids ["a","b"] the query
        /// text gets "deviceId_0,deviceId_1)" added to its end.
        /// </summary>
        internal static IDbDataParameterForList CreateDeviceIdsListParams(IDbController controller, IEnumerable<string> deviceIds, DateTime startDate, DateTime endDate, string query)
        {
            var parameters = new List<IDbDataParameter>();
            var queryBase = query;
            // Count() and ElementAt() walk the enumerable on every pass, which costs O(n²) for
            // sequences that are not lists.
            for (var i = 0; i < deviceIds.Count(); ++i)

            {
                var paramName = @"deviceId_" + i;
                parameters.Add(controller.CreateParameter(paramName, deviceIds.ElementAt(i)));
                // The parameter name is added with no '@' prefix.
                queryBase += paramName;

                if (i != deviceIds.Count() - 1)
                {
                    queryBase = queryBase + ',';
                }
            }

            parameters.Add(controller.CreateParameter("startDate", startDate));
            parameters.Add(controller.CreateParameter("endDate", endDate));
            // The closing bracket is added even when there are no ids, which leaves an empty list.
            queryBase += ')';

            return new DbDataParameterForList(parameters, queryBase);
        }
    }
}
