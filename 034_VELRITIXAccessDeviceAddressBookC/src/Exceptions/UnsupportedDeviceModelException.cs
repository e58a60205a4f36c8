/*
 * Declares an internal exception with no members of its own, passing its message and
 * OperationStatusInfo straight to AddressBookControllerException.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AddressBookController.Exceptions;

internal class UnsupportedDeviceModelException : AddressBookControllerException
{
    public UnsupportedDeviceModelException(string message, OperationStatusInfo statusInfo) : base(message,
        statusInfo)
    {
    }
}
