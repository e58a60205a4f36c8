/*
 * Subtype of AddressBookControllerException whose only constructor forwards a message and an
 * OperationStatusInfo unchanged to the base.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AddressBookController.Exceptions
{
    public class HandlerNotInitedException : AddressBookControllerException
    {
        public HandlerNotInitedException(string message, OperationStatusInfo statusInfo)
            : base(message, statusInfo)
        {
        }
    }
}
