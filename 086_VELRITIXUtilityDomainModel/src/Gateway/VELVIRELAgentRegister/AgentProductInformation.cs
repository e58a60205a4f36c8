/*
 * Product name and operating-system version strings, each written as its own element when not
 * null.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class AgentProductInformation
    {
        [XmlElement("product_name")]
        public string ProductName { get; set; }

        [XmlElement("os_version")]
        public string OSVersion { get; set; }
    }
}
