using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Event;

namespace OBROVIK.Utility.EventBase
{
    /// <summary>
    /// Sends an application event to the event route of services.
    /// </summary>
    public static class EventNotifier
    {
        /// <summary>
        /// Posts <paramref name="applicationEvent"/> to each endpoint; returns the number of
        /// services that accepted it. A failing service is logged and skipped.
        /// </summary>
        public static async Task<int> Notify(ApplicationEvent applicationEvent, IEnumerable<string> serviceEndpoints, ILogger logger = null)
        {
            var accepted = 0;
            foreach (var endpoint in serviceEndpoints)
            {
                try
                {
                    using var response = await PostHelper.PostRequest(
                        EventDependentRoutes.GetNotifyEventHappenedRoute(endpoint), applicationEvent).ConfigureAwait(false);
                    if (response.IsSuccessStatusCode)
                        accepted++;
                    else
                        logger?.LogWarning("Notify(): {0} refused event {1} with {2}.", endpoint, applicationEvent.EventType, response.StatusCode);
                }
                catch (Exception ex)
                {
                    logger?.LogWarning(ex, "Notify(): sending event {0} to {1} failed.", applicationEvent.EventType, endpoint);
                }
            }
            return accepted;
        }
    }
}
