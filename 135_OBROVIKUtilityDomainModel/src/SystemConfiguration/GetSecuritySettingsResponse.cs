using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// The stored HTTPS settings as shown to the client: the mode and the lowest TLS version,
    /// without certificates and passwords.
    /// </summary>
    [DataContract(Name = "getSecuritySettingsResponse")]
    public class GetSecuritySettingsResponse
    {
        [DataMember(Name = "https")]
        public HttpsMode Https { get; set; }

        [DataMember(Name = "sslProtocol")]
        public SslProtocol SslProtocol { get; set; }
    }
}
