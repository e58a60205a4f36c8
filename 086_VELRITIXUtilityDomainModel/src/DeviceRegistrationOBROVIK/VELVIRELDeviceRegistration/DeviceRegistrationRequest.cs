using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Root element "request". The device element shares its shape with GetDeviceResponse, so a
    /// change to DeviceInfoForRegistration alters both the request and the response.
    /// </summary>
    [XmlRoot("request")]
    public class DeviceRegistrationRequest
    {
        /// <summary>
        /// Device informatin such as device properties, device functionalities
        /// </summary>
        [XmlElement("device")]
        public DeviceInfoForRegistration DeviceInfoForRegistration { get; set; }
    }
}
