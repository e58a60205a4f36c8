using System;
using NetGW.Utility.DomainModel.AccessToken;
using NetGW.Utility.DomainModel.AccessToken.Enum;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// What a cloud client needs for its requests: the address, the token request and where a renewed
    /// access token is reported.
    /// </summary>
    public class ClientRequestSettings
    {
        public string DeviceRestUrl { get; set; }

        public AccessTokenRequest AccessTokenRequest { get; set; }

        public Action<string> UpdateAccessTokenCallback { get; set; }
    }
}
