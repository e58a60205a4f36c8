using System;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions
{
    /// <summary>
    /// Invalid device exception which is being thrown if the device is not supported.
    /// </summary>
    public class InvalidDeviceException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDeviceException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The exception inner exception.</param>
        public InvalidDeviceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
