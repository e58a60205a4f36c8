using System;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions
{
    /// <summary>
    /// Exception which is being thrown if the connect to the device does not succeed.
    /// </summary>
    public class ConnectException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The exception inner exception.</param>
        public ConnectException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
