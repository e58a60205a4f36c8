/*
 * Builds the named parameter arrays for the page-settings statements. Each name matches a
 * placeholder in the query providers: @login for the user lookup, @user_id and @feature_type for
 * the select, and all three of @user_id, @feature_type and @amount_items_per_page for the upsert.
 * Enum arguments are passed to CreateParameter unchanged.
 */
using VELRITIX.DataAccess.Data;
using OBROVIK.DataAccess.DbController.Controller;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.DataAccess.DbController.Common;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace VELRITIX.DataAccess.Data.PageSettings.Helpers
{
    class PageSettingsDbParamsHelper: BaseDbParamsHelper
    {

      internal static IDbDataParameter[] CreateUserLoginParams(IDbController dbController, string userLogin)
      {
        IList<IDbDataParameter> parameters = new List<IDbDataParameter>
        {
          dbController.CreateParameter("login", userLogin)
        };

        return parameters.ToArray();
      }

      internal static IDbDataParameter[] CreateSelectPageSettingsParams(IDbController dbController, ItemsPerPageFeatureType feature, int userId)
      {
        IList<IDbDataParameter> parameters = new List<IDbDataParameter>
        {
          dbController.CreateParameter("feature_type", feature),
          dbController.CreateParameter("user_id", userId)
        };
        return parameters.ToArray();
      }

      /// <summary>
      /// The upsert statements use user_id and feature_type both to find an existing row and to
      /// insert a new one, so all three values are needed.
      /// </summary>
      internal static IDbDataParameter[] CreateInsertPageSettingsParams(IDbController dbController, ItemsPerPageFeatureType feature, AmountItemsPerPage amount, int userId)
      {
        IList<IDbDataParameter> parameters = new List<IDbDataParameter>
        {
          dbController.CreateParameter("feature_type", feature),
          dbController.CreateParameter("amount_items_per_page", amount),
          dbController.CreateParameter("user_id", userId)
        };
        return parameters.ToArray();
      }
    }
}
