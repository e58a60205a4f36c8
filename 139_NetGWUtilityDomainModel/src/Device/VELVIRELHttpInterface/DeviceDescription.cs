using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;

namespace NetGW.Utility.DomainModel.Device.VELVIRELHttpInterface
{
    /// <summary>
    /// A device as the cloud describes it.
    /// </summary>
    public class DeviceDescription
    {
        public DeviceListEntry DeviceInfoForRegistration { get; set; }
    }
}
