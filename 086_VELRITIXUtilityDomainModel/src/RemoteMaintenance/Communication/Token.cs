/*
 * Holds an access token, client id and refresh token as plain strings.
 */
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    public class Token
    {
        public string AccessToken { get; set; }
        public string ClientId { get; set; }
        public string RefreshToken { get; set; }
    }
}
