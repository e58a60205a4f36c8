namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Paths of the service registry.
    /// </summary>
    public static class ServiceRegistryRoutes
    {
        /// <summary>Main route of the service registry.</summary>
        public const string MainRoute = "service-registry";

        /// <summary>The definition of one service, by name.</summary>
        public const string Service = "services/{serviceName}";

        /// <summary>The services accepting an application event type.</summary>
        public const string ServicesAcceptingEvent = "services?acceptedEvent={eventType}";

        /// <summary>Builds the address of the services accepting events of <paramref name="eventType"/>.</summary>
        public static string GetServicesAcceptingEventRoute(string registryHostUrl, string eventType)
        {
            return $"{registryHostUrl.TrimEnd('/')}/{MainRoute}/{ServicesAcceptingEvent.Replace("{eventType}", Uri.EscapeDataString(eventType))}";
        }

        /// <summary>Builds the address of the definition of <paramref name="serviceName"/>.</summary>
        public static string GetServiceRoute(string registryHostUrl, string serviceName)
        {
            return $"{registryHostUrl.TrimEnd('/')}/{MainRoute}/{Service.Replace("{serviceName}", Uri.EscapeDataString(serviceName))}";
        }
    }
}
