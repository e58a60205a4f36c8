/*
 * Subtype of AddressBookControllerException that forwards its message, OperationStatusInfo and an
 * optional inner exception unchanged to the base constructors.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;

namespace VELRITIX.AccessDevice.AddressBookController.Exceptions
{
    public class AddressBookAuthenticationException : AddressBookControllerException
    {
        public AddressBookAuthenticationException(string message, OperationStatusInfo statusInfo)
            : base(message, statusInfo)
        {
        }

        /// <summary>
        /// Use this overload to keep the original failure reachable as InnerException.
        /// </summary>
        public AddressBookAuthenticationException(string message, OperationStatusInfo statusInfo, Exception innerException)
            : base(message, statusInfo, innerException)
        {
        }
    }
}
