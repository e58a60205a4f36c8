using System;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions
{
    /// <summary>
    /// Access denied exception which is being thrown if the login or password are wrong.
    /// </summary>
    public class AccessDeniedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccessDeniedException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public AccessDeniedException(string message)
            : base(message)
        {
        }
    }
}
