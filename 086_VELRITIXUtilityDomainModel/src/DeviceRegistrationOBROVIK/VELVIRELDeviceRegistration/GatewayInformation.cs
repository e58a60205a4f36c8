using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// How the gateway reaches the registered device.
    /// </summary>
    public class GatewayInformation
    {
        [XmlElement("gateway_connection_type")]
        public ConnectionType GatewayConnectionType { get; set; }
    }
}
