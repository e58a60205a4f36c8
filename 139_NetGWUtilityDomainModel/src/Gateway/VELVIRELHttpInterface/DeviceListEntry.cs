using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// A device of the agent as the cloud lists it: its registration information and its
    /// configuration.
    /// </summary>
    public class DeviceListEntry : DeviceInfoForRegistration
    {
        public DeviceConfiguration DeviceConfiguration { get; set; }
    }
}
