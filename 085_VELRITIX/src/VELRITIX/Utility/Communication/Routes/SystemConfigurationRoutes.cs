namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for System Configuration routes
    /// </summary>
    public class SystemConfigurationRoutes
    {
        /// <summary>
        /// Main route of the service
        /// </summary>
        public const string MainRout = "system-configuration-service";

        /// <summary>
        /// DORDALIX device properties url
        /// </summary>
        public const string DORDALIXDevicePropertiesUrl = "dordalix-device-properties-url";

        /// <summary>
        /// Gets DORDALIX device properties url by device id
        /// </summary>
        public const string GetDORDALIXDevicePropertiesUrl = "dordalix-device-properties-url/{deviceId}";

        /// <summary>
        /// Scep ca settings
        /// </summary>
        public const string ScepSettings = "scep_settings";
        /// <summary>
        /// Gets page settings
        /// </summary>
        public const string GetPageSettings = "page_settings";
        /// <summary>
        /// Sets page settings
        /// </summary>
        public const string SetPageSettings = "set_page_settings";
        /// <summary>
        /// Snmp trap settings
        /// </summary>
        public const string SnmpTrapSettings = "snmp-trap";
        /// <summary>
        /// Gets ldap settings
        /// </summary>
        public const string GetLdapSettings = "get-ldap-settings";
        /// <summary>
        /// Sets ldap settings
        /// </summary>
        public const string SetLdapSettings = "set-ldap-settings";
    }
}
