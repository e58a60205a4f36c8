using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// How the gateway talks to a device and the group the device is in.
    /// </summary>
    public class DeviceConfiguration
    {
        public CommunicationSetting CommunicationSetting { get; set; }

        public GroupInformation GroupInformation { get; set; }
    }
}
