/*
 * Data contract holding a domain-names string and two authentication-server strings, serialized
 * under camel-case member names. It has no logic, so callers supply and check every value,
 * including null.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    using System.Runtime.Serialization;

    [DataContract(Name = "deviceAuthenticationDomainProperties")]
    public sealed class DeviceAuthenticationDomainProperties
    {
        #region Properties

        [DataMember(Name = "domainNames")]
        public string DomainNames
        {
            get; set;
        }

        [DataMember(Name = "authServer1")]
        public string AuthServer1
        {
            get; set;
        }

        [DataMember(Name = "authServer2")]
        public string AuthServer2
        {
            get; set;
        }

        #endregion
    }
}
