/*
 * Restarts a device, or only its network interface, by posting a form to /basic/set.cgi over HTTP
 * or HTTPS. RestartDevice and RestartNetwork differ only in the form body and both hand it to
 * Start. Start builds the URI from the SOAP address and calls GetNetworkCredential, which reads
 * one SNMP value to decide which stored user name and password go with the request. Connection
 * timeouts, connect failures and SNMP timeouts leave as DeviceControllerTimeoutException, while
 * any other failure ends Start quietly, as if the post had worked.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.RestartDeviceController;

namespace RestartDeviceAdaptors;

/// <summary>
/// Implementation of restart device controller.
/// </summary>
internal class SnmpRestartDeviceController2 : IRestartDeviceController
{
    /// <summary>
    /// SNMP OID read by GetNetworkCredential; the value it returns decides which credential pair is
    /// sent.
    /// </summary>
    private const string BasicFtp = ".1.3.6.1.4.1.1347.42.23.1.8.0";
    /// <summary>
    /// A MIB value of 4, like the -1 read-failure value, selects the FTP credentials.
    /// </summary>
    private const int FTP_ENABLE = 4;

    private string _modelName;
    private AdaptorParams _adaptorParams;

    /// <summary>
    /// The constructor is private, so instances come only from this factory.
    /// </summary>
    internal static IRestartDeviceController Create(string modelName, AdaptorParams adaptorParams)
    {
        return new SnmpRestartDeviceController2(modelName, adaptorParams);
    }

    private SnmpRestartDeviceController2(string modelName, AdaptorParams adaptorParams)
    {
        _modelName = modelName;
        _adaptorParams = adaptorParams;
    }

    /// <summary>
    /// Restart Device
    /// </summary>
    public void RestartDevice()
    {
        string postData = "okhtmfile=//basic//BasicRestart.htm&failhtmfile=//basic//BasicError.htm&func=restartEntireDevice";
        Start(postData);
    }

    /// <summary>
    /// Restart network
    /// </summary>
    public void RestartNetwork()
    {
        string postData = "okhtmfile=//basic//BasicNWRestart.htm&failhtmfile=//basic//BasicError.htm&func=restartNetworkInterface";
        Start(postData);
    }

    /// <summary>
    /// HTTP version Restart Device
    /// </summary>
    /// <param name="post">Post.</param>
    private void Start(string post)
    {
        HttpWebRequest request;
        HttpWebResponse response = null;
        try
        {
            string path = "/basic/set.cgi";
            try
            {
                var isSslConnection = _adaptorParams.AdaptorSoapParams.IsUseSSL;
                // Scheme and port both follow the SSL flag: HTTPS goes to 443 and HTTP to 80.
                string type = isSslConnection ? "https://" : "http://";
                string port = isSslConnection ? ":443" : ":80";

                var encoder = new UTF8Encoding();
                // Only an address that parses as an IPv6 literal takes the bracketed branch; host
                // names and IPv4 addresses are put into the URI unchanged.
                var isIpv6 = IPAddress.TryParse(_adaptorParams.AdaptorSoapParams.Address, out var ipAddress) &&
                             ipAddress.AddressFamily == AddressFamily.InterNetworkV6;
                if (isIpv6)
                {
                    // The zone index is taken out before building the URI. This branch posts to
                    // set.cgi, as the non-IPv6 branch does.
                    request = (HttpWebRequest)WebRequest.Create(new Uri($"{type}[{_adaptorParams.AdaptorSoapParams.Address.Replace("%" + ipAddress.ScopeId, "")}]{port}{path}"));
                }
                else
                {
                    request = (HttpWebRequest)WebRequest.Create(new Uri($"{type}{_adaptorParams.AdaptorSoapParams.Address}{port}/basic/set.cgi"));
                }
                // A null proxy sends the request straight to the device.
                request.Proxy = null;
                // Credentials are resolved before the body is written, so an SNMP timeout here
                // stops the restart before anything is posted.
                request.Credentials = GetNetworkCredential();
                request.Method = "POST";

                request.ContentType = "application/x-www-form-urlencoded";

                byte[] bytes = encoder.GetBytes(post);
                // Because the async calls are waited on with .Result, failures arrive wrapped in
                // AggregateException.
                request.GetRequestStreamAsync().Result.Write(bytes, 0, bytes.Length);
                response = (HttpWebResponse)request.GetResponseAsync().Result;
                response.Dispose();
            }

            #region Exception.

            catch (Exception ex)
            {
                // The wrapper is removed so that the WebException status checks below can see the
                // real cause.
                if (ex is AggregateException aggregate) ex = aggregate.GetBaseException();
                if (ex is WebException)
                {
                    WebException ex2 = (WebException)ex;
                    // Only these three statuses are turned into a timeout; any other WebException
                    // falls through and is treated as success.
                    if (ex2.Status == WebExceptionStatus.Timeout ||
                        ex2.Status == WebExceptionStatus.ConnectFailure ||
                        ex2.Status == WebExceptionStatus.ProxyNameResolutionFailure)
                    {
                        throw new DeviceControllerTimeoutException("Timeout was expired.");
                    }
                }
                if (ex is DeviceControllerTimeoutException)
                {
                    throw;
                }
                //It is considered as the success because it cannot determined that the data does not reach certainly in HTTP server.
            }

            #endregion Exception.

            finally
            {
                // The response is null when the request threw before a response arrived.
                response?.Dispose();
            }
        }
        catch (Exception e)
        {
            // Only timeout exceptions leave Start; everything else is dropped here.
            if (e is DeviceControllerTimeoutException)
            {
                throw e;
            }
        }
    }

    /// <summary>
    /// Gets the network credential.
    /// </summary>
    /// <returns>NetworkCredential object.</returns>
    private NetworkCredential GetNetworkCredential()
    {
        var snmpTarget = new SnmpTarget(_adaptorParams.AdaptorSnmpParams.ToHashtable());
        var systemFtpFlag = GetSnmpMibValue(snmpTarget, BasicFtp);

        // Example: a read of 4 or -1 sends the FTP user and password, while any other value, such
        // as 3, sends the user access login and password.
        return systemFtpFlag == FTP_ENABLE || systemFtpFlag == -1
                   ? new NetworkCredential(_adaptorParams.AdaptorFtpParams.User, _adaptorParams.AdaptorFtpParams.Pass)
                   : new NetworkCredential(_adaptorParams.AdaptorLoginParams.UserAccessLogin, _adaptorParams.AdaptorLoginParams.UserAccessPassword);
    }

    /// <summary>
    /// Gets the SNMP mib value.
    /// </summary>
    /// <param name="target">The target.</param>
    /// <param name="targetPath">The target path.</param>
    /// <returns>SNMP mib value</returns>
    private int GetSnmpMibValue(SnmpTarget target, string targetPath)
    {
        // Stays -1 when the device reports a nonzero error status or returns no value.
        int mibValue = -1;

        SnmpData response = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, targetPath);
        // A timeout is thrown rather than mapped to -1, so an unreachable device is not mistaken
        // for a missing value.
        if (response.OpStatus == OperationStatus.Timeout)
        {
            throw new DeviceControllerTimeoutException("Timeout was expired.");
        }
        else if (response.ErrorStatus == 0)
        {
            var value = response.ToValue(0);
            if (value != null)
            {
                mibValue = (int)value.Num;
            }
        }

        return mibValue;
    }
}
