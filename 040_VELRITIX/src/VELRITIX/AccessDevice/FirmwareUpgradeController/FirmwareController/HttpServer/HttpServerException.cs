/*
 * Exception type that only forwards a message and an optional inner exception to Exception.
 */
using System;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    public class HttpServerException : Exception
    {
        public HttpServerException(String message) : base(message)
        {
        }

        public HttpServerException(String message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
