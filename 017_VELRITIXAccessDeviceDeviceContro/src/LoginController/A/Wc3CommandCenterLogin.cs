using System;
using System.Net;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.LoginController.CommandCenter
{
    /// <summary>
    /// The command center password login of WC3 devices, which the login controller calls by this
    /// name (LoginByCommandCenterPasswordHttp_WC3). Like the login of the other generations it asks
    /// the device's web page with the command center credentials and falls back to the FTP login
    /// where the device has no such page or no command center password.
    /// </summary>
    internal sealed class Wc3CommandCenterLogin
    {
        private static readonly ILogger<Wc3CommandCenterLogin> Log = Logger.Create<Wc3CommandCenterLogin>();

        public static bool Login(bool ccPasswordNotSupported, AdaptorParams adaptorParams)
        {
            if (ccPasswordNotSupported)
            {
                return LoginByFtp(adaptorParams);
            }

            var soap = adaptorParams.AdaptorSoapParams;
            var ftp = adaptorParams.AdaptorFtpParams;
            var protocol = soap.IsUseSSL ? "https://" : "http://";
            var port = soap.IsUseSSL ? ":443" : ":80";
            var host = soap.Address;
            if (IPAddress.TryParse(host, out var ip) && ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                host = "[" + host.Replace("%" + ip.ScopeId, "") + "]";
            }

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(protocol + host + port + "/");
                request.Proxy = null;
                request.Method = "GET";
                request.Credentials = new NetworkCredential(ftp.User, ftp.Pass);
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException ex)
            {
                Log.LogError(ex, "Wc3CommandCenterLogin.Login(): WC3 command center login failed: {0}", ex.Status);
                if (ex.Status == WebExceptionStatus.Timeout || ex.Status == WebExceptionStatus.ConnectFailure ||
                    ex.Status == WebExceptionStatus.ProxyNameResolutionFailure)
                {
                    throw new DeviceControllerTimeoutException("Timeout was expired.");
                }
                if ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
                {
                    return LoginByFtp(adaptorParams);
                }
                return false;
            }
        }

        private static bool LoginByFtp(AdaptorParams adaptorParams)
        {
            var ftpParams = adaptorParams.AdaptorFtpParams;
            if (ftpParams.Timeout < 1000)
            {
                ftpParams.Timeout = ftpParams.Timeout * 1000;
            }
            return AdaptorFactory.Instance.GetFtpAdaptor().TryConnect(ftpParams);
        }
    }
}
