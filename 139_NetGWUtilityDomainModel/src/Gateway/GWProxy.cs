using System.Net;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// The proxy the gateway uses for its cloud requests. Credentials are set by the caller when both
    /// user name and password are present.
    /// </summary>
    public class GWProxy : WebProxy
    {
        public GWProxy(string address, string userName, string password)
            : base(address)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; }

        public string Password { get; }
    }
}
