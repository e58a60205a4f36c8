using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;

namespace NetGW.Utility.DomainModel.Settings
{
    /// <summary>
    /// Gateway options bound from the configuration.
    /// </summary>
    public class GatewaySettings
    {
        /// <summary>
        /// On: consumables of a USB (WS) device that reports a zero toner level are not posted.
        /// </summary>
        public OnOffType ZeroTonerLevelUsb { get; set; }
    }
}
