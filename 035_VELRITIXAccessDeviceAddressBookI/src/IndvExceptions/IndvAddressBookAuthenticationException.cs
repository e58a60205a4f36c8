using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions
{
    public class IndvAddressBookAuthenticationException : IndvAddressBookControllerException
    {
        public IndvAddressBookAuthenticationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// statusInfo is passed to the base, so the status is kept.
        /// </summary>
        public IndvAddressBookAuthenticationException(string message, OperationStatusInfo statusInfo)
            : base(message, statusInfo)
        {
        }
    }
}
