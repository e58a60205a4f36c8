/*
 * Sends a byte payload to a device as an IPP Print-Job. Before sending, it uses an SNMP-backed
 * UserSecurityOp to check that the supplied admin account can unlock the device's user table. It
 * then puts the previous lock state back. It builds an IppMessage with a printer-uri derived from
 * the device address and blocks on its async send through AsyncRunner. Results are integer codes:
 * 6 when authentication fails, 1 on success, 17 for unexpected exceptions and 0 otherwise.
 */
using System.Net.Http;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions;
using VELRITIX.Worker.TcpSendData.Controller;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using SnmpSupport;
using System;

namespace VELRITIX.AccessDevice.TcpSendDataController
{
    public class IppsSendDataClient : ISendDataClient
    {
        #region Fields

        private readonly Lazy<ILogger<IppsSendDataClient>> _log = IoC.Instance().GetLazy<ILogger<IppsSendDataClient>>();
        private CommunicationInfo _communicationParams;
        private string _url;
        private byte[] _dataToSend;

        /// <summary>
        /// The constructor sets this, and all lock, unlock and state queries go through it.
        /// </summary>
        private readonly UserSecurityOp _userOp;

        #endregion Fields

        #region Properties

        public ILogger<IppsSendDataClient> Log => _log.Value;

        public CommunicationInfo ComunicationParams
        {
            get { return _communicationParams; }
            set
            {
                _communicationParams = value;
            }
        }

        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
            }
        }

        public byte[] DataToSend
        {
            get { return _dataToSend; }
            set
            {
                _dataToSend = value;
            }
        }

        #endregion Properties

        #region Constructors

        public IppsSendDataClient(CommunicationInfo comunicationParams, string url, byte[] dataToSend, UserValue _user, Target target)
        {
            // A null parameter object and an empty address both raise ArgumentNullException; the
            // service wrapper turns that exception into a return value of 0.
            if (comunicationParams == null || string.IsNullOrEmpty(comunicationParams.IPAddress))
            {
                throw new ArgumentNullException("IppsSendDataClient constructor: The IpAddress can not be null");

            }
            // The first client created in the process triggers the OID file load through the
            // cache.
            var mibDictionary = SnmpOidCache.Instance().GetOidMap();
            _userOp = new UserSecurityOp(_user, mibDictionary);
            _userOp.Target = target;
            _communicationParams = comunicationParams;
            _url = url;
            _dataToSend = dataToSend;
            Log.LogDebug("IppsSendDataClient instantiated");
        }

        #endregion Constructors

        #region lock/unlock security

        /// <summary>
        /// Returns whether the admin credentials can unlock security. The table is locked again
        /// only if it was locked on entry and the unlock worked, so a session that was already
        /// unlocked is left unlocked.
        /// </summary>
        private bool IsAuthenticated()
        {
            var isOtherUserLoggedIn = IsSecurityUnlocked();
            Log.LogDebug($"IsAuthenticated(): isOtherUserLoggedIn=\"{isOtherUserLoggedIn}\"");
            UnlockSecurity();
            // The result is read before any re-lock, so it reflects the unlock attempt and not the
            // final state.
            var result = IsSecurityUnlocked();
            Log.LogDebug($"IsAuthenticated(): result=\"{result}\"");
            if (!isOtherUserLoggedIn && result)
            {
                Log.LogDebug("IsAuthenticated(): Locking security...");
                LockSecurity();
            }

            Log.LogDebug($"IsAuthenticated() returned \"{result}\"");
            return result;
        }

        private void LockSecurity()
        {
            Log.LogDebug("LockSecurity(): Lock user's table");
            _userOp.LockSecurity();
        }

        /**
         * This function login as an admin into the device, using user name and password somewhere else defined
         */
        private void UnlockSecurity()
        {
            Log.LogDebug("UnlockSecurity(): Unlock user's table");
            _userOp.UnLockSecurity();
        }

        private bool IsSecurityUnlocked()
        {
            Log.LogDebug("IsSecurityUnlocked() started");
            var result = _userOp.IsSecurityUnlocked();
            Log.LogDebug($"IsSecurityUnlocked() returned \"{result}\"");
            return result;
        }
        #endregion

        /// <summary>
        /// Credentials are checked first, so no IPP traffic is sent when the unlock fails.
        /// </summary>
        public int RunSendData()
        {
            var ipAddress = ComunicationParams.IPAddress;
           if(!IsAuthenticated())
            {
                // Code 6 is distinct from the other results and matches no StatusEnum member.
                return 6;
            }
            try
            {

                var url = _url;
                var data = _dataToSend;
                var msg = new IppMessage(IppOperation.PrintJob, data);
                msg.addTag(new IppTagMsg(IppTag.CharacterSet, "attributes-charset", "utf-8"));
                msg.addTag(new IppTagMsg(IppTag.NaturalLanguage, "attributes-natural-language", "en-us"));
                string printerUri;
                // An IPv6 literal is put in brackets, and its zone suffix is removed. For example,
                // an address written with %4 has ScopeId 4, so "%4" is stripped before it is
                // bracketed. Any other text, including host names that fail TryParse, is joined to
                // the URL as is.
                if (System.Net.IPAddress.TryParse(ipAddress, out var myIPAddress) && myIPAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    printerUri = "ipp://[" + ipAddress.Replace("%" + myIPAddress.ScopeId.ToString(), "") + "]" + url;
                }
                else
                {
                    // For IPv4 or a host name, the url path is appended directly, so it is
                    // expected to start with a slash.
                    printerUri = "ipp://" + ipAddress + url;
                }
                msg.addTag(new IppTagMsg(IppTag.uri, "printer-uri", printerUri));
                msg.addTag(new IppTagMsg(IppTag.NameWithoutLanguage, "job-name", "IPP Send Data"));
                msg.addTag(new IppTagMsg(IppTag.NameWithoutLanguage, "document-name", "Send Data"));

                Log.LogDebug($"SentDataToDevice(): IppMessage is ready for send: {msg}");
                // This blocks the calling thread until the asynchronous send finishes.
                var resCode = AsyncRunner.RunSync(() => msg.SendData(ipAddress, url));

                Log.LogDebug($"SentDataToDevice(\"{ipAddress}\", \"{url}\") returned \"{resCode}\" result");
                if (resCode == 0)
                {
                    // StatusEnum.Success.GetHashCode() gives the underlying enum value, 1.
                    return StatusEnum.Success.GetHashCode();
                }
                else
                {
                    // A non-zero result from SendData is reported as 0, the same code used after a
                    // WebException.
                    return 0;
                }
            }
            catch (System.Net.WebException se)
            {

                // A WebException is only logged, and execution falls through to the final return
                // of 0.
                Log.LogDebug("IppsSendDataClient: RunSendData: Exception caught: " + se.Message);
                Log.LogDebug("IppsSendDataClient: RunSendData: se.Status: " + se.Status.ToString());
                Log.LogDebug("IppsSendDataClient: RunSendData: " + se.StackTrace);
            }
            catch (Exception e)
            {
                Log.LogDebug("IppsSendDataClient: RunSendData:Exception caught: " + e.Message);
                Log.LogDebug("IppsSendDataClient: RunSendData:Exception caught: " + e.StackTrace);
                // Any other exception, including failures while building the message, returns 17.
                return 17;
            }

            return 0;
        }


    }
}
