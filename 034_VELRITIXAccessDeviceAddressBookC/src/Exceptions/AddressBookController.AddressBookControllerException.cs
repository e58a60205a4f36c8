/*
 * Base exception that pairs the standard message, and optionally an inner exception, with an
 * OperationStatusInfo; the other exception types shown derive from it.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;

namespace VELRITIX.AccessDevice.AddressBookController.Exceptions
{
    public class AddressBookControllerException : Exception
    {
        public AddressBookControllerException(string message, OperationStatusInfo statusInfo): base(message)
        {
            this.StatusInfo = statusInfo;
        }

        public AddressBookControllerException(string message, OperationStatusInfo statusInfo, Exception innerException)  : base(message, innerException)
        {
            this.StatusInfo = statusInfo;
        }

        /// <summary>
        /// The setter is public, so the status can be replaced after the exception is built.
        /// </summary>
        public OperationStatusInfo StatusInfo { get; set; }
    }
}
