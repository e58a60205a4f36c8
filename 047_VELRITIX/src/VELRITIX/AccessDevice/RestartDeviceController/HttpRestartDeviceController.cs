using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System.Text;

using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace VELRITIX.AccessDevice.RestartDeviceController
{
    /// <summary>
    /// Restarts the device by posting a form to its web page at /basic/set.cgi, logging in with
    /// credentials chosen from the device's authentication setting read over SNMP.
    /// </summary>
    internal class HttpRestartDeviceController : IRestartDeviceController
    {
        // SNMP
        private const string SECURITY_AUTHENTICATION_OID = ".1.3.6.1.4.1.1347.42.23.1.8.0";
        private const int SECURITY_AUTHENTICATION_OFF_MASK = 4;


        #region RestartDeviceController members


        // Model name
        private string modelName = null;
        private AdaptorParams adaptorParams = null;

        /// <summary>
        /// Device controller builder
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="adaptorParams"></param>
        /// <returns></returns>
        internal static IRestartDeviceController GetController(string modelName, AdaptorParams adaptorParams)
        {
            return new HttpRestartDeviceController(modelName, adaptorParams);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="adaptorParams"></param>
        private HttpRestartDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            this.modelName = modelName;
            this.adaptorParams = adaptorParams;
        }

        /// <summary>
        /// Restart device.
        /// </summary>
        public void RestartDevice()
        {
            // Datos a enviar: Se preparan los datos a enviar con HTTP
            // OkURL 
            string contentStr = 
                "okhtmfile=//basic//BasicRestart.htm&failhtmfile=//basic//BasicError.htm&func=restartEntireDevice";

            // http Send: Conexión con envío de datos a la máquina por HTTP
            SendHttpToDevice(contentStr);
        }

        public void RestartNetwork()
        {
            // Datos a enviar: Se preparan los datos a enviar con HTTP
            // OkURL 
            string contentStr =
                "okhtmfile=//basic//BasicNWRestart.htm&failhtmfile=//basic//BasicError.htm&func=restartNetworkInterface";

            // http Send: Conexión con envío de datos a la máquina por HTTP
            SendHttpToDevice(contentStr);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Action which always returns true.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        private bool CheckValidationResult(Object sender, 
                                                X509Certificate certificate, 
                                                X509Chain chain, 
                                                System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Always accept
            return true;
        }

        /// <summary>
        /// Se encarga de enviar los datos a la máquina por HTTP.
        /// </summary>
        /// <param name="postData"></param>
        private void SendHttpToDevice(string postData)
        {
            HttpWebRequest req;
            HttpWebResponse res = null;

            try
            {
                // Target path
                string path = "/basic/set.cgi";

                try
                {
                    // Http Request
                    bool isUseSSL = adaptorParams.AdaptorSoapParams.IsUseSSL;
                    string urlPrefix = isUseSSL ? "https://" : "http://";
                    // The port is fixed by the SSL setting alone: 443 for HTTPS, 80 for HTTP.
                    string portStr = isUseSSL ? ":443" : ":80";

                    // Post data
                    UTF8Encoding enc = new UTF8Encoding();
                    IPAddress ip;

                    // If the address is IPv6
                    if (IPAddress.TryParse(adaptorParams.AdaptorSoapParams.Address, out ip) &&
                        ip.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        // URL in case of IPv6: (https://[2001:a::aaaa]:443/basic/set.cgi)
                        req = (HttpWebRequest)WebRequest.Create(
                            new Uri(urlPrefix + "[" + adaptorParams.AdaptorSoapParams.Address.Replace("%" + ip.ScopeId.ToString(), "") + "]" + portStr +
                            path));
                    }
                    else
                    {
                        // URL in case of IPv4: (https://1.2.3.4:443/basic/set.cgi)
                        req = (HttpWebRequest)WebRequest.Create(
                        new Uri(urlPrefix + adaptorParams.AdaptorSoapParams.Address + portStr + "/basic/set.cgi"));
                    }
                    // Skips any system proxy so the request goes straight to the device's address.
                    req.Proxy = null;

                    // WebClient.Credentials
                    req.Credentials = GetCredential();

                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";

                    var data = enc.GetBytes(postData);
                    // The request stream is written without being disposed, and the response is
                    // only disposed, never read. No result from the device is checked.
                    req.GetRequestStreamAsync().GetAwaiter().GetResult().Write(data, 0, data.Length);

                    // Get response
                    res = (HttpWebResponse)req.GetResponseAsync().GetAwaiter().GetResult();
                    res.Dispose();
                }
                catch (Exception e)
                {
                    // Timeout exception
                    if (e is WebException)
                    {
                        // Only timeout, connect failure and proxy name failure become a timeout
                        // error. Every other failure, HTTP error status included, is swallowed and
                        // the call returns normally.
                        if (((WebException)e).Status == WebExceptionStatus.Timeout ||
                            ((WebException)e).Status == WebExceptionStatus.ConnectFailure ||
                            ((WebException)e).Status == WebExceptionStatus.ProxyNameResolutionFailure)
                        {
                            throw new DeviceControllerTimeoutException("Timeout was expired.");
                        }
                    }
                    if (e is DeviceControllerTimeoutException)
                        throw;
                    return;
                }
                finally
                {
                    if (res != null)
                        res.Dispose();	// Escape connection
                }
            }
            catch(Exception e)
            {
                // The outer catch lets only the timeout error through and discards anything else,
                // so callers see either success or a timeout.
                if (e is DeviceControllerTimeoutException)
                    throw (e);
            }
        }


        /// <summary>
        /// Returns credential to the device.
        /// </summary>
        /// <returns></returns>
        private NetworkCredential GetCredential()
        {
            SnmpTarget target = new SnmpTarget(this.adaptorParams.AdaptorSnmpParams.ToHashtable());
            int val = this.SendGetIntMessage(target, SECURITY_AUTHENTICATION_OID);

            // A value of 4 means authentication is off, and -1 means the read gave no usable
            // value. In both cases the FTP user and password are used, otherwise the access-login
            // pair.
            if (val == SECURITY_AUTHENTICATION_OFF_MASK || val == -1)
            {
                // SNMP is OldCredential
                return new NetworkCredential(adaptorParams.AdaptorFtpParams.User, adaptorParams.AdaptorFtpParams.Pass);
            }
            else
            {
                // SNMP is NewCredential
                return new NetworkCredential(adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword);
            }
        }

        /// <summary>
        /// Return Integer from device.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="oid"></param>
        /// <returns></returns>
        private int SendGetIntMessage(SnmpTarget target, string oid)
        {
            // Stays -1 when the device reports an SNMP error or returns no value, which the caller
            // treats the same as authentication off.
            int ret = -1;
            SnmpData snmpData = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, oid);

            // An SNMP timeout is raised as a controller timeout rather than falling back to -1, so
            // an unreachable device does not get the old credentials.
            if (snmpData.OpStatus == OperationStatus.Timeout)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue value = snmpData.ToValue(0);
                if (null != value)
                {
                    ret = (int)value.Num;
                }
            }

            return ret;
        }

        #endregion
    }
}
