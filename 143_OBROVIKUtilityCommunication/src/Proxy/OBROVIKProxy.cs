using System.Net;

namespace OBROVIK.Utility.Communication.Proxy
{
    /// <summary>
    /// The proxy outgoing calls to outside servers go through, with optional credentials.
    /// </summary>
    public class OBROVIKProxy : WebProxy
    {
        /// <summary>
        /// Creates a proxy at <paramref name="address"/>; credentials are set when both the user
        /// name and the password are given.
        /// </summary>
        public OBROVIKProxy(string address, string userName, string password)
            : base(address)
        {
            SetCredentials(userName, password);
        }

        /// <summary>
        /// Creates a proxy at <paramref name="address"/>; credentials are set when both the user
        /// name and the password are given.
        /// </summary>
        public OBROVIKProxy(Uri address, string userName, string password)
            : base(address)
        {
            SetCredentials(userName, password);
        }

        private void SetCredentials(string userName, string password)
        {
            if (userName != null && password != null)
                Credentials = new NetworkCredential(userName, password);
        }
    }
}
