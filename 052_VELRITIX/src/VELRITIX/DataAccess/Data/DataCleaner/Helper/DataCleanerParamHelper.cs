/*
 * Builds the database parameters for the data cleaner's statements. For dates it creates a single
 * parameter named to match @date; for task ids it creates a list parameter set for the @taskIds
 * placeholder, built by the base class's shared list helper, which also receives the query text.
 */
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using System;
using System.Data;
using System.Linq;

namespace VELRITIX.DataAccess.Data.DataCleaner.Helper
{
    public class DataCleanerParamHelper: BaseDbParamsHelper
    {
        internal static IDbDataParameter[] CreateDateParams(IDbController controller, DateTime date)
        {
            var parametersArray = new IDbDataParameter[]
            {
                controller.CreateParameter("date", date),
            };

            return parametersArray;
        }

        internal static IDbDataParameterForList CreateTaskIdParams(IDbController controller, string query, System.Collections.Generic.List<int> taskIds)
        {
            if(taskIds != null && taskIds.Count > 0)
            {
                // Ids are passed as strings; a null or empty list falls through to an empty object
                // array instead.
                var stringIds = taskIds.Select(i => i.ToString()).ToArray();
                return CreateListParams(controller, stringIds, "@taskIds", query);
            }
            else
            {
                return CreateListParams(controller, Array.Empty<object>(), "@taskIds", query);
            }
        }
    }
}
