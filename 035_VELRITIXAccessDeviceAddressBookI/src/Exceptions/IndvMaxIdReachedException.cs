/*
 * Exception carrying an OperationStatusInfo with its message; both go unchanged to the
 * IndvAddressBookControllerException base, and the second constructor also keeps the causing
 * exception as the inner exception.
 */
using System;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.Exceptions
{
    public class IndvMaxIdReachedException : IndvAddressBookControllerException
    {
        public IndvMaxIdReachedException(string message, OperationStatusInfo statusInfo)
        : base(message, statusInfo)
        {
        }
        public IndvMaxIdReachedException(string message, OperationStatusInfo statusInfo, Exception innerException)
        : base(message, statusInfo, innerException)
        {
        }
    }
}
