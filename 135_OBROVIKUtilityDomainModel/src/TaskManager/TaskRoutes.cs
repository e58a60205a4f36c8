using System;
using System.Text.RegularExpressions;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Routes of the task manager service.
    /// </summary>
    public static class TaskRoutes
    {
        private static readonly Regex Placeholder = new Regex(@"\{[^}/]+\}", RegexOptions.Compiled);

        /// <summary>
        /// Joins the service address and the resource route with one slash. Every placeholder in
        /// the route ("{taskId}") gets <paramref name="resourceId"/> (URL-escaped); null keeps
        /// the route as it is.
        /// </summary>
        public static string TaskRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            string route = resourceRoute ?? string.Empty;
            if (resourceId != null)
            {
                string value = Uri.EscapeDataString(resourceId);
                route = Placeholder.Replace(route, _ => value);
            }
            return (baseAddress ?? string.Empty).TrimEnd('/') + "/" + route.TrimStart('/');
        }
    }
}
