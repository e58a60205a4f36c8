/*
 * Data contract deviceCsrInfo that groups a device's network identity as five strings: IP address,
 * host name, MAC address, and separate IPv4 and IPv6 domain names. Values pass through unchanged
 * in both directions. The class neither parses nor cross-checks them, so an IP address that
 * disagrees with a domain name is stored as is.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates
{
    [DataContract(Name = "deviceCsrInfo")]
    public class DeviceCsrInfo
    {
        private string ipAddress;
        private string hostName;
        private string macAddress;
        private string ipv4DomainName;
        /// <summary>
        /// Separate from ipv4DomainName, and nothing ties the two fields together, so either may
        /// stay null while the other is set.
        /// </summary>
        private string ipv6DomainName;

        [DataMember(Name = "ipAddress")]
        public string IpAddress
        {
            get
            {
                return this.ipAddress;
            }
            set
            {
                this.ipAddress = value;
            }
        }

        [DataMember(Name = "hostName")]
        public string HostName
        {
            get
            {
                return this.hostName;
            }
            set
            {
                this.hostName = value;
            }
        }

        [DataMember(Name = "macAddress")]
        public string MacAddress
        {
            get
            {
                return this.macAddress;
            }
            set
            {
                this.macAddress = value;
            }
        }

        [DataMember(Name = "ipv4DomainName")]
        public string Ipv4DomainName
        {
            get
            {
                return this.ipv4DomainName;
            }
            set
            {
                this.ipv4DomainName = value;
            }
        }

        [DataMember(Name = "ipv6DomainName")]
        public string Ipv6DomainName
        {
            get
            {
                return this.ipv6DomainName;
            }
            set
            {
                this.ipv6DomainName = value;
            }
        }

  
    }
}
