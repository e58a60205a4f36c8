using System;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions
{
    /// <summary>
    /// Connection not found exception which is being thrown if a device connection can not be found.
    /// </summary>
    public class DeviceConnectionNotFoundException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceConnectionNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The exception inner exception.</param>
        public DeviceConnectionNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
