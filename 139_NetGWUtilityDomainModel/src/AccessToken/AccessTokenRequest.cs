using System.Runtime.Serialization;
using NetGW.Utility.DomainModel.AccessToken.Enum;

namespace NetGW.Utility.DomainModel.AccessToken
{
    /// <summary>
    /// Request for a cloud access token: the client, the grant and the credentials the grant needs
    /// (user name and password, access code, or refresh token).
    /// </summary>
    [DataContract(Name = "accessTokenRequest")]
    public class AccessTokenRequest
    {
        [DataMember(Name = "clientId")]
        public string ClientId { get; set; }

        [DataMember(Name = "clientRef")]
        public string ClientRef { get; set; }

        [DataMember(Name = "grantType")]
        public TokenGrantType GrantType { get; set; }

        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "code")]
        public string Code { get; set; }

        [DataMember(Name = "refreshToken")]
        public string RefreshToken { get; set; }
    }
}
