/*
 * Exception for the individual address book controller that can carry an OperationStatusInfo
 * besides the message and inner exception. Only the constructors taking a status info set
 * StatusInfo.
 */
namespace VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions
{
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using System;

    public class IndvAddressBookControllerException : System.Exception
    {
        #region - Constructor -
        public IndvAddressBookControllerException()
        {
        }

        public IndvAddressBookControllerException(string message) : base(message)
        {
        }

        public IndvAddressBookControllerException(string message, OperationStatusInfo statusInfo) : base(message)
        {
            this.StatusInfo = statusInfo;
        }

        public IndvAddressBookControllerException(string message, OperationStatusInfo statusInfo, System.Exception innerException) : base(message, innerException)
        {
            this.StatusInfo = statusInfo;
        }

        /// <summary>
        /// Unlike the overload above, this one leaves StatusInfo null even with an inner exception.
        /// </summary>
        public IndvAddressBookControllerException(string message, System.Exception inner) : base(message, inner)
        {
        }

        #endregion

        #region - properties -
        /// <summary>
        /// Null unless given to a constructor or set later, so check it before use.
        /// </summary>
        public OperationStatusInfo StatusInfo { get; set; }
        
        #endregion
    }
}
