/*
 * Builds the named ADO.NET parameter sets that the analytics SQL in Queries and QueriesFirebird
 * binds, creating each through the passed IDbController so the provider supplies the concrete
 * parameter type. Parameter names carry no prefix except the device-id list, and each must match
 * its placeholder exactly, or that placeholder is left without a value. The storage-model helpers
 * feed the affinity-mask statements, the processed-alert helper feeds the DeviceAlertReport insert
 * and update, and the list helper feeds the IN clause of the date-range alert select.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.DataAccess.Data.Analytics.Model;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using VELRITIX.Utility.DomainModel.Analytics;

namespace VELRITIX.DataAccess.Data.Analytics.Helper
{
    internal partial class DbParamHelper : BaseDbParamsHelper
    {
        /// <summary>
        /// createDate is set to DateTime.UtcNow on every call; both the Firebird and the SQL Server
        /// insert statements (_createAnalyticModel) bind it as @createDate.
        /// </summary>
        internal static List<IDbDataParameter> CreateAnalyticStorageParams(IDbController controller, CreateAnalyticStorageModel model)
        {
            return new List<IDbDataParameter>()
            {
                controller.CreateParameter("dataModelJson", model.DataModelJson),
                controller.CreateParameter("dataModelType", (int)model.DataModelType),
                controller.CreateParameter("createDate", DateTime.UtcNow)
            };
        }

        /// <summary>
        /// Maps the ProcessedAlertModel fields to the fourteen placeholders of
        /// InsertPreprocessedAlerts and UpdatePreprocessedAlerts. The update also uses deviceId,
        /// detected and decodedAlert (taken from alert.Alert) as its row key, so these three must
        /// hold exactly the values the row was inserted with.
        /// </summary>
        internal static List<IDbDataParameter> CreateProcessedAlertParams(IDbController controller, ProcessedAlertModel alert)
        {
            return new List<IDbDataParameter>
            {
                controller.CreateParameter("deviceId", alert.DeviceId),
                controller.CreateParameter("decodedAlert", alert.Alert),
                controller.CreateParameter("detected", alert.Detected),
                controller.CreateParameter("resolved", alert.Resolved),
                controller.CreateParameter("sysUpTimeDetected", alert.SysUpTimeWhenDetected),
                controller.CreateParameter("sysUpTimeResolved", alert.SysUpTimeWhenResolved),
                controller.CreateParameter("totalPagesDetected", alert.TotalPagesWhenDetected),
                controller.CreateParameter("totalPagesResolved", alert.TotalPagesWhenResolved),
                controller.CreateParameter("deviceStatusDetected", alert.DeviceStatusWhenDetected),
                controller.CreateParameter("deviceStatusResolved", alert.DeviceStatusWhenResolved),
                controller.CreateParameter("pollingEntriesCount", alert.PollingEntriesCount),
                controller.CreateParameter("isAdjusted", alert.IsAdjusted),
                controller.CreateParameter("qualityRating", alert.QualityRating),
                controller.CreateParameter("weight", alert.Weight)
            };
        }

        /// <summary>
        /// Used with SelectUnsentModels, which returns rows whose stored mask shares no bit with
        /// this value.
        /// </summary>
        internal static IDbDataParameter[] CreateAffinityMaskParams(IDbController controller, long affinityMask)
        {
            return new IDbDataParameter[] { controller.CreateParameter("affinityMask", affinityMask) };
        }

        /// <summary>
        /// Used to read back one row's affinity mask with SelectAffinityMaskByStorageModelId.
        /// </summary>
        internal static IDbDataParameter[] CreateStorageModelIdParams(IDbController controller, int storageModelId)
        {
            return new IDbDataParameter[] { controller.CreateParameter("analyticsStorageModelId", storageModelId) };
        }

        /// <summary>
        /// Supplies both values for UpdateStorageModelSent, which ORs affinityMask into the mask of
        /// the row identified by storageModelId.
        /// </summary>
        internal static List<IDbDataParameter> CreateAffinityMaskUpdateParams(IDbController controller, long affinityMask, int storageModelId)
        {
            return new List<IDbDataParameter>
            {
                controller.CreateParameter("analyticsStorageModelId", storageModelId),
                controller.CreateParameter("affinityMask", affinityMask)
            };
        }

        internal static IDbDataParameterForList CreateDeviceIdsListParams(IDbController controller, IEnumerable<string> deviceIds, DateTime startDate, DateTime endDate, string typeName)
        {
            // Only the id list becomes a parameter, named with its leading @ to match IN
            // (@deviceIds). typeName is passed on to CreateListParams, and the last argument is
            // null.
            return CreateListParams(controller, deviceIds.ToArray(), "@deviceIds", typeName, null);
        }
    }

}
