using System.Xml.Serialization;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;

namespace NetGW.Utility.DomainModel.Device.VELVIRELHttpInterface
{
    /// <summary>
    /// A device as the cloud describes it: the reply the server's own client reads as
    /// GetDeviceResponse from the same route.
    /// </summary>
    [XmlRoot("response")]
    public class DeviceDescription
    {
        [XmlElement("device")]
        public DeviceListEntry DeviceInfoForRegistration { get; set; }
    }
}
