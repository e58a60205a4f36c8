/*
 * Base exception for device controller failures that adds three settable strings for IP address,
 * operator name and cause; these start as empty strings, and none of the shown constructors fills
 * them.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController
{
    public class DeviceControllerException : Exception
    {
        string ipAddress = string.Empty;
        string operatorName = string.Empty;
        string cause = string.Empty;

        public DeviceControllerException()
            : base()
        {
        }

        public DeviceControllerException(String message)
            : base(message)
        {
        }

        public DeviceControllerException(String message, Exception cause)
            : base(message, cause)
        {
        }


        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public string OperatorName
        {
            get { return operatorName; }
            set { operatorName = value; }
        }

        /// <summary>
        /// This string is separate from the Exception passed as the constructor's cause argument,
        /// which becomes InnerException instead.
        /// </summary>
        public string Cause
        {
            get { return cause; }
            set { cause = value; }
        }
    }

}
