/*
 * Internal subtype of AddressBookControllerException that passes a message and an
 * OperationStatusInfo unchanged to the base constructor.
 */
using VELRITIX.AccessDevice.AddressBookController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace Compat.Memory
{
    internal class GenericControllerException : AddressBookControllerException
    {
        public GenericControllerException(string message, OperationStatusInfo statusInfo)
            : base(message, statusInfo)
        {
        }
    }
}
