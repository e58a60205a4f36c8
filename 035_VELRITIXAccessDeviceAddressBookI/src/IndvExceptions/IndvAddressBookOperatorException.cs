/*
 * Exception for an address book operation that can also record an operator name. The name comes
 * from the two-argument constructor or is set later through OperatorName, and it stays null when
 * only a message is given; the base receives only the message.
 */
namespace VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions
{
    public class IndvAddressBookOperatorException : IndvAddressBookControllerException
    {
        #region Fields

        private string _operatorName;

        #endregion

        #region Constructors

        public IndvAddressBookOperatorException(string message)
            : base(message)
        {
        }

        public IndvAddressBookOperatorException(string message, string operatorName)
            : base(message)
        {
            this._operatorName = operatorName;
        }

        #endregion

        #region Properties

        public string OperatorName {
            get
            {
                return this._operatorName;
            }
            set
            {
                this._operatorName = value;
            }
        }

        #endregion
    }
}
