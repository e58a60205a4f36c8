namespace NetGW.Utility.Communication.Proxy
{
    using System;
    using System.Net;

    /// <summary>
    /// The proxy the gateway's calls to outside servers go through, with optional credentials.
    /// </summary>
    public class GWProxy : WebProxy
    {
        /// <summary>
        /// Creates a proxy at <paramref name="address"/>; credentials are set when both the user
        /// name and the password are given.
        /// </summary>
        public GWProxy(string address, string userName, string password)
            : base(address)
        {
            SetCredentials(userName, password);
        }

        /// <summary>
        /// Creates a proxy at <paramref name="address"/>; credentials are set when both the user
        /// name and the password are given.
        /// </summary>
        public GWProxy(Uri address, string userName, string password)
            : base(address)
        {
            SetCredentials(userName, password);
        }

        private void SetCredentials(string userName, string password)
        {
            if (userName != null && password != null)
            {
                Credentials = new NetworkCredential(userName, password);
            }
        }
    }
}
