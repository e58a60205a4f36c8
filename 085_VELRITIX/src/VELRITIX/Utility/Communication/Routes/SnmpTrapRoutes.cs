namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for SNMP Trap
    /// </summary>
    public class SnmpTrapRoutes
    {
        /// <summary>
        /// Main route of the service
        /// </summary>
        public const string MainRoute = "snmp-trap-service";

        /// <summary>
        /// Gets current status of the snmp trap service
        /// </summary>
        public const string GetStatus = "status";

        /// <summary>
        /// Starts the snmp trap service
        /// </summary>
        public const string Start = "start";

        /// <summary>
        /// Stops the snmp trap service
        /// </summary>
        public const string Stop = "stop";
    }
}
