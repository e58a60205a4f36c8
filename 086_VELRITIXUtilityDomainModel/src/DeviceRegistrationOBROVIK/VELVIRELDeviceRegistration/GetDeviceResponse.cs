/*
 * Reads a response whose device element has the same shape as the one sent in a registration
 * request.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    [XmlRoot("response")]
    public class GetDeviceResponse
    {
        /// <summary>
        /// Get Device Details
        /// </summary>
        [XmlElement("device")]
        public DeviceInfoForRegistration DeviceInfoForRegistration { get; set; }
    }
}
