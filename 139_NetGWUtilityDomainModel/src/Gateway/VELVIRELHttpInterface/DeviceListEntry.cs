using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// A device of the agent as the cloud lists it: its registration information and its
    /// configuration (both held by DeviceInfoForRegistration).
    /// </summary>
    public class DeviceListEntry : DeviceInfoForRegistration
    {
    }
}
