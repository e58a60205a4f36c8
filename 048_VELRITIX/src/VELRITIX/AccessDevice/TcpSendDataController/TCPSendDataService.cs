/*
 * Entry point for send-data requests. Each call builds a new TCP or IPP client for the given
 * device parameters and runs it once. Any exception from building or running the client is logged
 * and reported as 0, so callers only ever receive an integer code.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.TcpSendDataController
{
    public class TCPSendDataService : ITCPSendDataService
    {
        #region Propertires

        public ILogger<TCPSendDataService> Log => _log.Value;

        readonly Lazy<ILogger<TCPSendDataService>> _log = IoC.Instance().GetLazy<ILogger<TCPSendDataService>>();

        #endregion Properties

        #region ctor

        /// <summary>
        /// The constructor
        /// </summary>
        public TCPSendDataService()
        {
            Log.LogDebug("TCPSendDataService instantiated");
        }

        #endregion ctor

        #region public members

        /// <summary>
        /// Sends data via tcp
        /// </summary>
        /// <param name="communicationsParams">The communication params</param>
        /// <param name="port">The tcp port</param>
        /// <param name="data">The data to be sent</param>
        /// <returns></returns>
        public int TCPSendData(CommunicationInfo communicationsParams, int port,
            byte[] data)
        {
            // The port is boxed into the shared object parameter and unboxed again inside
            // SendData.
            return SendData(ProtocolEnum.Tcp, communicationsParams, port, data);
        }

        #endregion public members

        #region private member methods

        /// <summary>
        /// Sends data via selected protocol
        /// </summary>
        /// <param name="protocolEnum">Selected protocol</param>
        /// <param name="communicationsParams">The communication params</param>
        /// <param name="tsOrPort">The tcp port</param>
        /// <param name="data">The data to be sent</param>
        /// <returns></returns>
        private int SendData(ProtocolEnum protocolEnum,
            CommunicationInfo communicationsParams,
            object tsOrPort, byte[] data)
        {
            string ipAddress = null;
            try
            {
                ipAddress = communicationsParams.IPAddress;
                Log.LogDebug("TCPSendDataService.SendData TCP send data to " + ipAddress);
                // The cast from object to int works only because the port is boxed from an int;
                // any other boxed type would throw, and the exception would be caught below.
                var tcpClient = new TCPSendDataClient(communicationsParams, (int)tsOrPort, data);
                return tcpClient.RunSendData();
            }
            catch (Exception e)
            {
                Log.LogDebug("TCPSendData.SendData(): Exception: ", e);
            }
            // Reached only after an exception, so 0 covers both a null communicationsParams and
            // any failure inside the client.
            return 0;
        }


        public int IppsSendData(CommunicationInfo communicationsParams, string url,
            byte[] data, UserValue user, Target target)
        {
            string ipAddress = null;
            try
            {
                ipAddress = communicationsParams.IPAddress;
                Log.LogDebug("TCPSendDataService.SendData TCP send data to " + ipAddress);
                // The user and target are passed on for the security unlock check that runs before
                // the IPP send.
                var ippsClient = new IppsSendDataClient(communicationsParams, url, data, user, target);
                return ippsClient.RunSendData();
            }
            catch (Exception e)
            {
                Log.LogDebug("TCPSendData.SendData(): Exception: ", e);
            }
            // As with TCP, a caught exception is reported as 0; a failed authentication inside the
            // client returns 6 instead.
            return 0;
        }

        #endregion
    }
}
