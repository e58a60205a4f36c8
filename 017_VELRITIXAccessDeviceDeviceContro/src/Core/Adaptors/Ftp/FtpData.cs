using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Objects;
using Lextm.SharpSnmpLib.Security;
using System.Net.Sockets;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp
{
    /// <summary>
    /// Class to handle Ftp received data
    /// </summary>
    public class FtpData
    {
        // Constants
        public const int FTP_SUCCESS = 0; // returned when successful
        /// <summary>
        /// Values a caller can store in ErrorStatus; 0 means success.
        /// </summary>
        public const int FTP_UNKNOWNERROR = 1; // unknown error
        public const int FTP_AUTHENTICATIONERROR = 2; // authentication error
        public const int FTP_TIMEOUT = 3; // timeout error

        /// <summary>
        /// Defaults to 0, which is FTP_SUCCESS.
        /// </summary>
        protected int errorStatus;      // errorStatus
        protected string receivedData;  // string of received data

        /// <summary>
        /// change/get errorStatus
        /// </summary>
        public int ErrorStatus
        {
            get { return errorStatus; }
            set { errorStatus = value; }
        }

        /// <summary>
        /// change/get string of received data
        /// </summary>
        public virtual string Data
        {
            get { return receivedData; }
            set { receivedData = value; }
        }
    }
}
