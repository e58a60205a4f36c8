/*
 * Exception carrying only a message, named for a missing device connection.
 */
using System;

namespace NetGW.Worker.Discovery.Service.Exceptions
{
    public class NoDeviceConnectionException : Exception
    {
        public NoDeviceConnectionException(string msg) : base(msg)
        {
        }
    }
}
