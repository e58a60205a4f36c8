namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Paths of the audit log service.
    /// </summary>
    public static class AuditLogRoutes
    {
        /// <summary>The audit log settings.</summary>
        public const string Settings = "settings";

        /// <summary>Builds the address of the audit log settings on the audit log service.</summary>
        public static string GetSettingsRoute(string serviceAddress)
        {
            return RouteBuilder.Build(serviceAddress, Settings);
        }
    }
}
