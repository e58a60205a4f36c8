/*
 * Base exception for the settings controller that carries an ErrorCode alongside the message and
 * optional inner exception. The code is set only in a constructor, so callers can branch on it
 * after catching.
 */
using System;

namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.Exceptions
{
    public class RemoteSettingsControllerException : Exception
    {
        public RemoteSettingsControllerException(ErrorCode errorCode, String message) : base(message)
        {
            this.ErrorCode = errorCode;
        }

        public RemoteSettingsControllerException(ErrorCode errorCode, String message, Exception innerException) : base(message, innerException)
        {
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// Gets error code
        /// </summary>
        public ErrorCode ErrorCode { get; private set; }
    }
}
