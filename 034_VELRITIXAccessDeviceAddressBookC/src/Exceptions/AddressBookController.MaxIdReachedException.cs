/*
 * Subtype of AddressBookControllerException carrying a message and an OperationStatusInfo, with an
 * optional inner exception; both constructors pass their arguments unchanged to the base.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;

namespace VELRITIX.AccessDevice.AddressBookController.Exceptions
{
    public class MaxIdReachedException : AddressBookControllerException
    {
        public MaxIdReachedException(string message, OperationStatusInfo statusInfo)
            : base(message, statusInfo)
        {
        }

        public MaxIdReachedException(string message, OperationStatusInfo statusInfo, Exception innerException)
            : base(message, statusInfo, innerException)
        {
        }
    }
}
