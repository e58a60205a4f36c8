namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Paths every event dependent service offers.
    /// </summary>
    public static class EventDependentRoutes
    {
        /// <summary>The rule manager posts application events here.</summary>
        public const string NotifyEventHappened = "events/notify";

        /// <summary>Builds the address of <see cref="NotifyEventHappened"/> on a service endpoint.</summary>
        public static string GetNotifyEventHappenedRoute(string serviceEndpoint)
        {
            return $"{serviceEndpoint.TrimEnd('/')}/{NotifyEventHappened}";
        }
    }
}
