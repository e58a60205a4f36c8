/*
 * Holds one start/end pair of IP strings, used by DiscoverySetting's ip_range list.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Xml.Serialization;

    public class IPRange
    {
        /// <summary>
        /// Both ends are unparsed strings. Nothing checks their order, their address family, or
        /// that start comes before end.
        /// </summary>
        private string startIp;
        private string endIp;

        [XmlElement("start_ip")]
        public string StartIP { get => this.startIp; set => this.startIp = value; }

        [XmlElement("end_ip")]
        public string EndIP { get => this.endIp; set => this.endIp = value; }
    }
}
