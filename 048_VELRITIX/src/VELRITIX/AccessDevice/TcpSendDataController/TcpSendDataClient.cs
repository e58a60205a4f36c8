/*
 * Writes a byte payload to a device over TCP through the adaptor from AdaptorFactory, retrying in
 * a loop. An error status of 1 makes it reconnect after a pause. Other non-zero statuses use up
 * one of five retries, and the fifth such failure throws. It disconnects after a successful write
 * and reports 1 for success, 0 after a SocketException and 17 for other exceptions.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Threading;

namespace VELRITIX.AccessDevice.TcpSendDataController
{
    public class TCPSendDataClient : ISendDataClient
    {
        #region Fields

        private readonly Lazy<ILogger<TCPSendDataClient>> _log = IoC.Instance().GetLazy<ILogger<TCPSendDataClient>>();
        private CommunicationInfo _communicationParams = null;
        private int _port;
        private byte[] _dataToSend;

        #endregion Fields

        #region Properties

        public ILogger<TCPSendDataClient> Log => _log.Value;

        public CommunicationInfo ComunicationParams
        {
            get { return _communicationParams; }
            set
            {
                _communicationParams = value;
            }
        }

        public int Port
        {
            get { return _port; }
            set
            {
                _port = value;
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

        /// <summary>
        /// Only the address is checked; the port may be 0 and the data may be null at this point.
        /// </summary>
        public TCPSendDataClient(CommunicationInfo comunicationParams, int port, byte[] dataToSend)
        {
            if (comunicationParams == null || string.IsNullOrEmpty(comunicationParams.IPAddress))
            {
                throw new ArgumentNullException("TcpSendDataClient constructor: The IpAddress can not be null");

            }
            _communicationParams = comunicationParams;
            _port = port;
            _dataToSend = dataToSend;
            Log.LogDebug("TCPSendDataClient instantiated");
        }

        #endregion Constructors

        #region public members

        public int RunSendData()
        {
            var ipAddress = ComunicationParams.IPAddress;
            try
            {
                Log.LogDebug("TcpSendDataClient: RunSendData: Started:  " + ipAddress);
                // A port of 0 falls back to the device's TcpIpPort, or to 0 when that value is
                // null.
                var tcpParams = new TcpParams(ipAddress, _port != 0 ? _port : ComunicationParams.TcpIpPort.GetValueOrDefault());

                // The first Write is made before any Connect, so a status-1 reply is what leads to
                // connecting with tcpParams.
                ITcpAdaptor adaptor = AdaptorFactory.Instance.GetTcpAdaptor();
                int errorStatus = -1;
                int retry = 5;
                // The loop ends as soon as a Write returns status 0.
                while (0 != (errorStatus = adaptor.Write(DataToSend).ErrorStatus) && retry > 0)
                {
                    // Status 1 does not consume a retry, so the client keeps reconnecting every
                    // two seconds for as long as Write keeps returning 1.
                    if (1 == errorStatus)
                    {
                        Thread.Sleep(2000);
                        adaptor.Connect(tcpParams);
                    }
                    else
                    {
                        // Starting from 5, four failures with other codes each wait two seconds,
                        // and the fifth drops retry to 0 and throws here.
                        retry--;
                        if (retry == 0)
                        {
                            // The ConnectException is handled by the generic catch below, which
                            // returns 17.
                            throw new ConnectException("retries timed out", new Exception());
                        }
                        Thread.Sleep(2000);
                    }
                }

                // This line is reached only after a Write returns 0, so the exception paths return
                // without calling Disconnect.
                adaptor.Disconnect();
                return StatusEnum.Success.GetHashCode();
            }
            catch (System.Net.Sockets.SocketException se)
            {
                // A SocketException is only logged, and execution falls through to the final
                // return of 0.
                Log.LogDebug("TcpSendDataClient: RunSendData: Exception caught:  " + se.StackTrace);
                Log.LogDebug("TcpSendDataClient: RunSendData: SocketErrorCode:  " + se.SocketErrorCode.ToString());
                Log.LogDebug("TcpSendDataClient: RunSendData: Started:  " + se.StackTrace);
            }
            catch (Exception e)
            {
                Log.LogDebug("TcpSendDataClient: RunSendData: Exception caught:  " + e);
                // This code also covers the retry-exhaustion ConnectException and a null
                // ComunicationParams.
                return 17;
            }

            return 0;
        }

        #endregion public members


    }
}
