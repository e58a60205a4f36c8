/*
 * Holds the notification-service routes; only the message-build route has a helper, which joins it
 * to the address given without adding Type.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public static class NotificationsRoutes
    {
        public const string Type = "notifications-service";

        #region Notifications
        public const string GetUserNotifications = "notifications";

        public const string GetTemplates = "templates";

        /// <summary>
        /// This route uses "{id}", and EnableTemplate appends "/status" to the same pattern.
        /// </summary>
        public const string GetTemplate = "templates/{id}";

        public const string EnableTemplate = "templates/{id}/status";

        public const string BuildMessage = "notification-message/build";
        
        public const string ClearSuppressedAlerts = "clear-suppressed-alerts";
        #endregion Notifications

        #region Helpers

        public static string GetBuildNotificationsMessageRoute(String baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, BuildMessage);
        }

        #endregion

    }
}
