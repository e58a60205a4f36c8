/*
 * Internal exception that passes its message and OperationStatusInfo unchanged to the
 * IndvAddressBookControllerException base and adds nothing more.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions
{
    internal class IndvAddressBookStatusException : IndvAddressBookControllerException
    {
        public IndvAddressBookStatusException(string message, OperationStatusInfo statusInfo)
            : base(message, statusInfo)
        {
        }
    }
}
