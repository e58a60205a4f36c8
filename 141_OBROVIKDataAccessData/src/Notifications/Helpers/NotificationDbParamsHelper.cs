using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace OBROVIK.DataAccess.Data.Notifications.Helpers
{
    /// <summary>
    /// Parameters of the notification queries; names match the placeholders of
    /// <see cref="Queries.Queries"/> and of the VELRITIX device notification queries.
    /// </summary>
    public class NotificationDbParamsHelper
    {
        public static IEnumerable<IDbDataParameter> CreateSelectNotificationParameters(IDbController controller, int id, int userId)
        {
            yield return controller.CreateParameter("id", id);
            yield return controller.CreateParameter("userId", userId);
        }

        /// <summary>
        /// @userId, the search text (@searchText, matched anywhere) and the 1-based inclusive
        /// row bounds @min and @max of the requested page.
        /// </summary>
        public static IEnumerable<IDbDataParameter> CreateSelectNotificationsParams(IDbController controller, int userId, NotificationFilter filter)
        {
            yield return controller.CreateParameter("userId", userId);
            yield return controller.CreateParameter("searchText", $"%{filter?.Search?.Text}%");
            foreach (var parameter in CreateSelectPageParams(controller, filter?.Page))
            {
                yield return parameter;
            }
        }

        /// <summary>
        /// Page 1 of 20 items gives min 1 and max 20; a missing page takes every row.
        /// </summary>
        public static IEnumerable<IDbDataParameter> CreateSelectPageParams(IDbController controller, NotificationPageFilter page)
        {
            var items = page == null || page.Items <= 0 ? int.MaxValue - 1 : page.Items;
            var number = page == null || page.Number <= 0 ? 1 : page.Number;
            var min = (long)(number - 1) * items + 1;
            var max = min + items - 1;
            yield return controller.CreateParameter("min", (int)global::System.Math.Min(min, int.MaxValue));
            yield return controller.CreateParameter("max", (int)global::System.Math.Min(max, int.MaxValue));
        }
    }
}
