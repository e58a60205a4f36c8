/*
 * Subtype of AddressBookControllerException whose single constructor hands a message and an
 * OperationStatusInfo straight to the base.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AddressBookController.Exceptions
{
    public class AddressBookOperatorException : AddressBookControllerException
    {
        public AddressBookOperatorException(string message, OperationStatusInfo statusInfo)
            : base(message, statusInfo)
        {
        }
    }
}
