using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.DeviceRegistration
{
    /// <summary>
    /// Tokens the cloud issued for one device, kept to post its data later.
    /// </summary>
    [DataContract(Name = "authenticationTokens")]
    public class AuthenticationTokens
    {
        [DataMember(Name = "accessToken")]
        public string AccessToken { get; set; }

        [DataMember(Name = "refreshToken")]
        public string RefreshToken { get; set; }
    }
}
