/*
 * Builds the named parameter arrays that the page-settings queries bind: a login for the user
 * lookup, a feature and user for the read, and a feature, amount and user for the upsert. Every
 * parameter is created by the given controller, and its name must match the @ placeholder in the
 * provider's query text.
 */
using System.Data;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;

namespace AccountQueries
{
    internal class PageSettingsParameters : BaseDbParamsHelper
    {
        internal static IDbDataParameter[] CreateLoginParameters(IDbController db, string login)
        {
            return new[]
            {
                db.CreateParameter("login", login)
            };
        }

        internal static IDbDataParameter[] CreateFeatureUserParameters(IDbController db, ItemsPerPageFeatureType feature, int userId)
        {
            return new[]
            {
                db.CreateParameter("feature_type", feature),
                db.CreateParameter("user_id", userId)
            };
        }

        /// <summary>
        /// Creates the three values that both dialects' upserts bind; the enum values go to
        /// CreateParameter as they are.
        /// </summary>
        internal static IDbDataParameter[] CreateSettingsParameters(IDbController db, ItemsPerPageFeatureType feature, AmountItemsPerPage amount, int userId)
        {
            return new[]
            {
                db.CreateParameter("feature_type", feature),
                db.CreateParameter("amount_items_per_page", amount),
                db.CreateParameter("user_id", userId)
            };
        }
    }
}
